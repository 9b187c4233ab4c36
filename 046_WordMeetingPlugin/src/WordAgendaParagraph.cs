using NPOI.XWPF.UserModel;

namespace WordMeetingPlugin
{
    /// <summary>
    /// Word Agenda Paragraph Class
    /// </summary>
    public class WordAgendaParagraph
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public XWPFParagraph Title { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public XWPFParagraph Description { get; set; }
    }
}
