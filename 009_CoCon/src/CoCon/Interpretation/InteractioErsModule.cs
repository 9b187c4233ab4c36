/*
 * Turns two pushed notifications from the ERS client into typed .NET events, with this module as
 * the sender.
 */
using System;
using CoCon.Framework.Connection;
using CoCon.Framework.Json;
using CoCon.Framework.Legacy;
using CoCon.Interpretation.Data;

namespace CoCon.Interpretation
{
    public class InteractioErsModule : ErsModule
    {
        protected override string Name => "interactio";

        private const string CONNECTION_STATUS = "connection_status";
        private const string CHANNEL_STATUS = "channel_status";

        public event EventHandler<InteractioConnectionStatus> InteractioConnectionStatusChanged;
        public event EventHandler<InteractioChannelStatus> InteractioChannelStatusChanged;

        public InteractioErsModule(IErsClient client, ISettingsProvider settingsProvider)
            : base(client, settingsProvider)
        {
            // Each callback casts the payload to its status type and raises its event only when a
            // handler is attached; with no handler, the null-conditional call skips the cast
            // entirely.
            Subscribe(CONNECTION_STATUS, data => InteractioConnectionStatusChanged?.Invoke(this, data.Cast<InteractioConnectionStatus>()));
            Subscribe(CHANNEL_STATUS, data => InteractioChannelStatusChanged?.Invoke(this, data.Cast<InteractioChannelStatus>()));
        }
    }
}
