/*
 * State of one interpreter desk, identified by booth and desk numbers. It holds the active output
 * and relay channels, their current presets, and the microphone state parsed by the translator.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.Interpretation.Models
{
    [DataContract]
    public class DeskState
    {
        [DataMember]
        public int Booth { get; set; }

        [DataMember]
        public int Desk { get; set; }

        [DataMember]
        public int ActiveRelay { get; set; }

        [DataMember]
        public int ActiveOutput { get; set; }

        [DataMember]
        public ICollection<int> CurrentRelayChannelPresets { get; set; }

        [DataMember]
        public ICollection<int> CurrentOutputChannelPresets { get; set; }

        [DataMember]
        public DeskMicrophoneState MicrophoneState { get; set; }

        [DataMember]
        public bool IsSlowdownActive { get; set; }
    }
}
