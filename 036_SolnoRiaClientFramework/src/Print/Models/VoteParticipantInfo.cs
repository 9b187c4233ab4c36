namespace SolnoRia.ClientFramework.Print.Models
{
    /// <summary>
    /// a structure defintion for vote property which will be printed
    /// </summary>
    public class VoteParticipantInfo
    {
        /// <summary>
        /// SystemUnitId (system id in the csv file)
        /// </summary>
        public int SystemUnitId { get; set; }

        /// <summary>
        /// symbol of the voting choice.
        /// </summary>
        public string VotingChoiceSymbol { get; set; }

        /// <summary>
        /// vote choice text for print.
        /// </summary>
        public string VoteChoiceString { get; set; }

        /// <summary>
        /// whether a participant is present or not.
        /// </summary>
        public bool IsPresent { get; set; }

        /// <summary>
        /// whether a participant is qualified to vote or not.
        /// </summary>
        public bool Quorum { get; set; }

        /// <summary>
        /// vote weight for each participant.
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// name must be in a PDF.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// group collection for sorting algorithm.
        /// </summary>
        public string Groups { get; set; }

        /// <summary>
        /// a flag to identify authority voters
        /// </summary>
        public bool IsAuthorityVote { get; set; }

        /// <summary>
        /// id of the authorized (proxy) voter.
        /// </summary>
        public int AuthorizedUserId { get; set; }

        /// <summary>
        /// ctor for initializing string values as empty.
        /// </summary>
        public VoteParticipantInfo()
        {
            // Strings start empty so that the comparer's Name, Groups and VotingChoiceSymbol
            // comparisons see no null on a new instance. The setters still accept null. Empty
            // symbols sort first under SortType.VoteChoice.
            VotingChoiceSymbol = string.Empty;
            VoteChoiceString = string.Empty;
            Name = string.Empty;
            Groups = string.Empty;
        }
    }
}
