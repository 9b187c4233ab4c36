/*
 * Base class for the view models, holding the UI dispatcher given at construction, a
 * PropertyChanged event and a logger shared by every subclass.
 */
using NLog;
using System.ComponentModel;
using System.Windows.Threading;

namespace SolnoRia.ClientFramework.ViewModel
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public Dispatcher UIDispatcher { get; private set; }

        #region INotifyPropertyChanged Interface

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>Asks the application to show a message box; the view models that ask declare it again.</summary>
        public virtual event MeetingDataVm.MessageHandler MessageBoxHandler;

        /// <summary>
        /// CallerMemberName fills in the calling member's name, so a property setter can call this
        /// with no argument. Callers outside a property pass the name explicitly.
        /// </summary>
        protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected ViewModelBase(Dispatcher dispatcher)
        {
            UIDispatcher = dispatcher;
        }

        /// <summary>
        /// This logger is static and created in ViewModelBase's initializer, so NLog names it after
        /// ViewModelBase for all subclasses.
        /// </summary>
        protected static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
