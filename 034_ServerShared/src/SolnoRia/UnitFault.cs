
/*
 * A fault report for a unit. It has one flag per subsystem (microphone, voting, registration,
 * wireless, interpretation, intercom, message), a free-text FaultMessage and the unit's state.
 */
namespace SolnoRia
{
    public class UnitFault
    {
        public bool IsMicrophoneFault { get; set; }

        public bool IsVotingFault { get; set; }

        public bool IsRegistrationFault { get; set; }

        public bool IsWirelessFault { get; set; }

        public bool IsInterpretationFault { get; set; }

        public bool IsIntercommFault { get; set; }

        public bool IsMessageFault { get; set; }

        public string FaultMessage { get; set; }

        public UnitState UnitState { get; set; }
    }
}
