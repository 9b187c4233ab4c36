namespace SolnoRia.Processor.SystemToProcessor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface IVoteEventFromSystem
    {
        void ClearVoting();
        void PauseVoting();
        void ResumeVoting();
        void StartVoting();
        void StopVoting();
    }
}
