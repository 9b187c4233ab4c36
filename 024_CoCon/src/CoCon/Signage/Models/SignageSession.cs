/*
 * Tracks one screen session: its id, client IP address, last check time, language and state.
 */
using System;

namespace CoCon.Signage.Models
{
    public class SignageSession
    {
        public SignageSession()
        {
        }

        public string Id { get; set; }

        public string ClientIpAddress { get; set; }

        public DateTime LastCheckTime { get; set; }

        public string Language { get; set; }

        public ScreenSessionState State { get; set; }

        /// <summary>
        /// Nullable, so null means no value has been recorded, which is distinct from false.
        /// </summary>
        public bool? EndedByManager { get; set; }

        public bool? AdvancedTimerLiscence { get; set; }
    }
}
