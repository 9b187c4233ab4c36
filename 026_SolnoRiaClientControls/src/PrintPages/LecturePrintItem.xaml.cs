/*
 * Shows one lecturer agenda item on a print page together with its index label. The constructor
 * sets both dependency properties before InitializeComponent, so their values are already in place
 * when the markup loads and binds to them.
 */
namespace SolnoRia.ClientControls.PrintPages
{
    using System.Windows;
    using System.Windows.Controls;

    using SolnoRia.ClientFramework.Service;

    public partial class LecturePrintItem : UserControl
    {

        public LecturePrintItem(LecturerAgendaItem lecture, string index)
        {
            this.Lecture = lecture;
            this.IndexString = index;
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so the value defaults to null until the constructor assigns
        /// it.
        /// </summary>
        public static readonly DependencyProperty LectureProperty =
        DependencyProperty.Register("Lecture", typeof(LecturerAgendaItem), typeof(LecturePrintItem));

        public LecturerAgendaItem Lecture
        {
            get
            {
                return (LecturerAgendaItem)GetValue(LectureProperty);
            }
            set
            {
                SetValue(LectureProperty, value);
            }
        }

        public static readonly DependencyProperty IndexStringProperty =
        DependencyProperty.Register("IndexString", typeof(string), typeof(LecturePrintItem));

        public string IndexString
        {
            get
            {
                return (string)GetValue(IndexStringProperty);
            }
            set
            {
                SetValue(IndexStringProperty, value);
            }
        }
    }
}
