namespace SolnoRia.ClientFramework.ViewModel {
    /// <summary>
    /// Discussion is zero, so it is the default type for a new agenda item.
    /// </summary>
    public enum NewAgendaItemType {
        Discussion,
        Lecturer,
        Voting,
        // The names the tools give the types.
        Normal = Discussion,
        Standard = Discussion,
        DebateVote = Discussion,
        Lecture = Lecturer,
        PaperlessVote = Voting,
        Default = Voting
    }
}
