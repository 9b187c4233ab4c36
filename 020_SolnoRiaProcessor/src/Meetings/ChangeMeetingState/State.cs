/*
 * Base class for meeting-state objects: each one implements a handler for every target status, and
 * all share the data dealer given to the constructor and a context set by SetContext.
 */
using SolnoRia.DataAccess;
using NLog;

namespace SolnoRia.Processor.Meetings.ChangeMeetingState
{
    public abstract class State
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        protected Context _context;
        protected readonly DataDealer _dealer;

        public abstract void HandleNew(int meetingId);
        public abstract void HandleEdited(int meetingId);
        public abstract void HandlePrepared(int meetingId);
        public abstract void HandleRunning(int meetingId);
        public abstract void HandlePaused(int meetingId);
        public abstract void HandleStopped(int meetingId);


        public State(DataDealer dealer)
        {
            _dealer = dealer;
        }

        /// <summary>
        /// The context can be replaced at any time after construction.
        /// </summary>
        public void SetContext(Context context)
        {
            _context = context;
        }

      
    }
}
