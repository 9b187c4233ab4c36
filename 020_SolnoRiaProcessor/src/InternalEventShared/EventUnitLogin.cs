namespace SolnoRia.Processor.InternalEventShared
{
    /// <summary>
    /// Immutable after construction; it pairs a unit id with its new login state.
    /// </summary>
    public class EventUnitLogin
    {
        #region Properties

        /// <summary>
        /// Unit's Id which changed it's Login state
        /// </summary>
        public int UnitId { get; private set; }

        /// <summary>
        /// Unit's new login state.
        /// </summary>
        public UnitLoginState LoginState { get; private set; }
        #endregion Properties

        public EventUnitLogin(int unitId, UnitLoginState state)
        {
            UnitId = unitId;
            LoginState = state;
        }
    }
}
