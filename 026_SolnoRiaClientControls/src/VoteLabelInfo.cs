using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// One delegate's line in the voting result list: who (unit and user id), the name, and the
    /// colour and text shown (grey and empty until the delegate has voted). The chosen option's
    /// colour and title are kept apart while the choices are held back; UpdateItemDetail shows them.
    /// </summary>
    public class VoteLabelInfo : INotifyPropertyChanged
    {
        private Brush _background;
        private string _status;

        public VoteLabelInfo(int unitId, string name, Brush background, string status, int id, Brush choiceColor, string choiceTitle)
        {
            unitid = unitId;
            this.name = name;
            _background = background;
            _status = status;
            Id = id;
            this.choiceColor = choiceColor;
            this.choiceTitle = choiceTitle;
        }

        public int unitid { get; }
        public string name { get; }
        public int Id { get; }
        public Brush choiceColor { get; }
        public string choiceTitle { get; }

        public Brush background
        {
            get { return _background; }
            set { _background = value; OnPropertyChanged(); }
        }

        public string status
        {
            get { return _status; }
            set { _status = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string property = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
    }

    /// <summary>
    /// One option's column in the voting result charts: the option's id (its choice number minus
    /// one), title and colour, and the weight of the votes it got so far.
    /// </summary>
    public class ColumnData : INotifyPropertyChanged
    {
        private string _ColumnTitle;
        private double _ColumnValue;

        public int Index { get; set; }
        public int Id { get; set; }
        public Brush ColumnColor { get; set; }

        public string ColumnTitle
        {
            get { return _ColumnTitle; }
            set { _ColumnTitle = value; OnPropertyChanged(); }
        }

        public double ColumnValue
        {
            get { return _ColumnValue; }
            set { _ColumnValue = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
