namespace SolnoRia.Processor.Meetings.ChangeMeetingState
{
    public class Context
    {
        // A reference to the current state of the Context.
        private State _state;

        /// <summary>
        /// Without a state every request is a no-op, because each call below uses the
        /// null-conditional operator until TransitionTo is called.
        /// </summary>
        public Context() { }

        public Context(State state)
        {
            // Goes through TransitionTo so the state also gets a back-reference to this context.
            this.TransitionTo(state);
        }

        // The Context allows changing the State object at runtime.
        public void TransitionTo(State state)
        {
            // The state is stored before SetContext, so a state that transitions again during
            // SetContext is not overwritten.
            this._state = state;
            this._state.SetContext(this);
        }

        // The Context delegates part of its behavior to the current State
        // object.
        public void New(int meetingId)
        {
            this._state?.HandleNew(meetingId);
        }

        public void Edit(int meetingId)
        {
            this._state?.HandleEdited(meetingId);
        }

        public void Prepare(int meetingId)
        {
            this._state?.HandlePrepared(meetingId);
        }

        public void Start(int meetingId)
        {
            this._state?.HandleRunning(meetingId);
        }

        public void Pause(int meetingId)
        {
            this._state?.HandlePaused(meetingId);
        }

        public void Finish(int meetingId)
        {
            this._state?.HandleStopped(meetingId);
        }
    }
}
