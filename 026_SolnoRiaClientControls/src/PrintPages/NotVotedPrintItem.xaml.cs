/*
 * Shows one voting agenda item with its index label as a not-voted row on a print page. It has the
 * same shape as the lecturer row, but holds a VotingAgendaItem. The constructor fills both
 * properties before InitializeComponent loads the markup.
 */
namespace SolnoRia.ClientControls.PrintPages {
    using System.Windows;
    using System.Windows.Controls;

    using SolnoRia.ClientFramework.Service;

    public partial class NotVotedPrintItem : UserControl {

        public NotVotedPrintItem(VotingAgendaItem agendaitem, string index) {
            this.VoteAgenda = agendaitem;
            this.IndexString = index;
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so the value is null until the constructor sets it.
        /// </summary>
        public static readonly DependencyProperty VoteAgendaProperty =
        DependencyProperty.Register("VoteAgenda", typeof(VotingAgendaItem), typeof(NotVotedPrintItem));

        public VotingAgendaItem VoteAgenda {
            get {
                return (VotingAgendaItem)this.GetValue(VoteAgendaProperty);
            }
            set {
                this.SetValue(VoteAgendaProperty, value);
            }
        }

        public static readonly DependencyProperty IndexStringProperty =
            DependencyProperty.Register("IndexString", typeof(string), typeof(NotVotedPrintItem));

        public string IndexString {
            get {
                return (string)this.GetValue(IndexStringProperty);
            }
            set {
                this.SetValue(IndexStringProperty, value);
            }
        }
    }
}
