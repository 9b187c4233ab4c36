using System.Collections.Generic;

namespace WordMeetingPlugin
{
    /// <summary>
    /// Contains information about an meeting agenda.
    /// </summary>
    public class AgendaInformation
    {
        /// <summary>
        /// Children, Title and Description start non-null, so a new item can be walked and printed
        /// without null checks. SequenceString, Parent and Level are left at their defaults: null,
        /// null and the enum's zero value.
        /// </summary>
        public AgendaInformation()
        {
            // An empty list rather than null means a leaf item still supports foreach and Add.
            Children = new List<AgendaInformation>();
            Title = string.Empty;
            Description = string.Empty;
        }
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the sequence string.
        /// </summary>
        /// <value>
        /// The sequence string.
        /// </value>
        public string SequenceString { get; set; }
        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        /// <value>
        /// The sequence.
        /// </value>
        public int Sequence { get; set; }
        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>
        /// The level.
        /// </value>
        public AgendaLevel Level { get; set; }
        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public List<AgendaInformation> Children { get; set; }
        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public AgendaInformation Parent { get; set; }
    }
    /// <summary>
    /// Contains information about an meeting agenda with an voting.
    /// </summary>
    public class VotingAgendaInformation : AgendaInformation
    {
        /// <summary>
        /// Gets or sets the voting template.
        /// </summary>
        /// <value>
        /// The voting template.
        /// </value>
        public string VotingTemplate { get; set; }
    }
    /// <summary>
    /// Contains information about an meeting lecture agenda.
    /// </summary>
    public class LectureAgendaInformation : AgendaInformation
    {
    }

    /// <summary>
    /// Holds only name parts and has no seat or ordering data. Callers must supply any seat-based
    /// ordering themselves.
    /// </summary>
    public class DelegateInformation
    {
        public string Name { get; set; }
        public string FirstName { get; set; }

    }

}
