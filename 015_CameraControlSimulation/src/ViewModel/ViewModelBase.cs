/*
 * Provides view models with INotifyPropertyChanged. Derived setters call RaisePropertyChanged with
 * the property's name, and bound views re-read that property.
 */
using System.ComponentModel;
using System.Windows.Threading;
using CameraControlSimulation.Annotations;

namespace CameraControlSimulation.ViewModel
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        protected ViewModelBase()
        { }

        #region Dispatcher

        private Dispatcher _UIDispatcher;
        public Dispatcher UIDispatcher { get { return _UIDispatcher; } private set { _UIDispatcher = value; } }

        #endregion Dispatcher

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion INotifyPropertyChanged
    }
}
