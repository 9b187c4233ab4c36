using System.ComponentModel;

namespace SolnoRia.ClientFramework.Model.Statistic
{
    /// <summary>
    /// Whether an exported statistic column sorts the export, and in which direction. ChangedToSort is raised when
    /// the column becomes the one that sorts, so that its owner can clear the others.
    /// </summary>
    public class Sorting : INotifyPropertyChanged
    {
        public delegate void ChangedToSortHandler();

        public event ChangedToSortHandler ChangedToSort;
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _isSortBy;
        private bool _isAscending;

        public bool IsSortBy
        {
            get { return _isSortBy; }
            set
            {
                if (_isSortBy == value) return;
                _isSortBy = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSortBy)));
                if (value) ChangedToSort?.Invoke();
            }
        }

        public bool IsAscending
        {
            get { return _isAscending; }
            set
            {
                if (_isAscending == value) return;
                _isAscending = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsAscending)));
            }
        }
    }
}
