/*
 * Basic unit identity: id, serial, voice unit type and intercom unit type. MicUnitInfo adds a
 * microphone state.
 */
using System;

namespace SolnoRia
{
    public class UnitInfo
    {
        public Int32 Id { get; set; }

        public string Serial { get; set; }

        public VoiceUnitType UnitType { get; set; }

        public IntercomUnitType IntercomUnitType { get; set; }
    }

    public class MicUnitInfo : UnitInfo
    {
        public MicrophoneState MicState { get; set; }
    }
}
