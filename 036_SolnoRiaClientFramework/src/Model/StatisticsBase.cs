using System.Collections;
using System.ComponentModel;
using NLog;

namespace SolnoRia.ClientFramework.Model
{
    /// <summary>
    /// A tab of the statistics viewer: the rows it shows (ItemSource), gathered from the client's view models.
    /// </summary>
    public abstract class StatisticsBase : INotifyPropertyChanged
    {
        protected static Logger Logger = LogManager.GetCurrentClassLogger();

        protected StatisticsBase(ClientViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        protected ClientViewModel ViewModel { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private IList _itemSource;

        public IList ItemSource
        {
            get { return _itemSource; }
            protected set
            {
                _itemSource = value;
                RaisePropertyChanged(nameof(ItemSource));
            }
        }
    }
}
