// Stand-in for Caliburn.Micro 3.x (WPF): the bootstrapper that hooks the application's start, exit and unhandled
// exceptions, marshals to the dispatcher, points IoC at the container and shows the root view model.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    public class AssemblySource
    {
        public static readonly IObservableCollection<Assembly> Instance = new BindableCollection<Assembly>();
    }

    public abstract class BootstrapperBase
    {
        protected Application Application { get; private set; }

        public void Initialize()
        {
            Application = Application.Current;
            if (Application != null)
            {
                var dispatcher = Application.Dispatcher;
                Execute.UIThreadExecutor = action =>
                {
                    if (dispatcher.CheckAccess()) action();
                    else dispatcher.Invoke(action);
                };
                Application.Startup += OnStartup;
                Application.Exit += OnExit;
                Application.DispatcherUnhandledException += OnUnhandledException;
            }
            AssemblySource.Instance.Clear();
            AssemblySource.Instance.AddRange(SelectAssemblies());
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
            Configure();
        }

        protected virtual void Configure() { }

        protected virtual IEnumerable<Assembly> SelectAssemblies() => new[] { GetType().Assembly };

        protected virtual object GetInstance(Type service, string key) => Activator.CreateInstance(service);

        protected virtual IEnumerable<object> GetAllInstances(Type service) => new[] { Activator.CreateInstance(service) };

        protected virtual void BuildUp(object instance) { }

        protected virtual void OnStartup(object sender, StartupEventArgs e) { }

        protected virtual void OnExit(object sender, EventArgs e) { }

        protected virtual void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) { }

        protected void DisplayRootViewFor(Type viewModelType, IDictionary<string, object> settings = null)
            => IoC.Get<IWindowManager>().ShowWindow(IoC.GetInstance(viewModelType, null), null, settings);

        protected void DisplayRootViewFor<TViewModel>(IDictionary<string, object> settings = null)
            => DisplayRootViewFor(typeof(TViewModel), settings);
    }
}
