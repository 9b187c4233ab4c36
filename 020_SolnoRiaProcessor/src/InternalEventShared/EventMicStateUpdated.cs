namespace SolnoRia.Processor.InternalEventShared
{
    /// <summary>
    /// Carries both the old and the new state, so handlers can react to transitions without keeping
    /// their own history.
    /// </summary>
    public class EventMicStateUpdated
    {
        #region Properties

        /// <summary>
        /// Unit's Id which changed it's Microphone state
        /// </summary>
        public int UnitId { get; private set; }

        /// <summary>
        /// Unit's new Microphone state.
        /// </summary>
        public MicrophoneState CurrentMicState { get; private set; }

        /// <summary>
        /// Unit's previous Microphone state.
        /// </summary>
        public MicrophoneState PreviousMicState { get; private set; }

        #endregion Properties

        /// <summary>
        /// The argument order is current state then previous state, and swapping them would reverse
        /// every transition a handler sees.
        /// </summary>
        public EventMicStateUpdated(int unitId, MicrophoneState curState, MicrophoneState preState)
        {
            UnitId = unitId;
            CurrentMicState = curState;
            PreviousMicState = preState;
        }
    }
}
