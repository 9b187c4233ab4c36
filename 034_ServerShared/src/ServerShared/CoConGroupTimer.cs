/*
 * Extends the speech timer with the IncludeChairmen and CountForEverySpeaker flags. Its
 * constructor arguments go straight to the base timer.
 */
namespace ServerShared
{
    public class CoConGroupTimer : CoConTimer
    {
        public bool IncludeChairmen { get; set; }
        public bool CountForEverySpeaker { get; set; }
        
        public CoConGroupTimer()
        {}

        public CoConGroupTimer(bool isPaused, object context, int secsondsBetweenEvents = 5)
            : base(isPaused, context, secsondsBetweenEvents)
        {}
    }
}
