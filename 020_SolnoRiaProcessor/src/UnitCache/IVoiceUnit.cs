/*
 * Extends a cached unit with a microphone state, its DateTime and UnitInfo retrieval.
 */
using System;
using SolnoRia;

namespace SolnoRia.Processor.UnitCache
{
    public interface IVoiceUnit : IUnit
    {
        MicrophoneState MicState { get; set; }


        DateTime StateDateTime { get; set; }


        UnitInfo GetUnitInfo();
    }
}
