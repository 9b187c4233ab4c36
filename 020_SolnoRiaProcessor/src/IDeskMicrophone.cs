/*
 * Mutable record of a unit id, a state and an override flag, with no logic of its own.
 */
namespace SolnoRia.Processor
{
    class IDeskMicrophone
    {
        public int SystemUnitId { get; set; }

        public MicrophoneState State { get; set; }

        public bool Overriding { get; set; }
    }
}
