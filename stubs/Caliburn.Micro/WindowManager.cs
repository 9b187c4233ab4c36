// Stand-in for Caliburn.Micro 3.x (WPF): shows a view model in a window (its located view, or the view wrapped in
// one), applies the settings to the window's properties, and activates and deactivates the screen with the window.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);
        void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }

    public class WindowManager : IWindowManager
    {
        static WindowManager()
        {
            Screen.CloseView = (screen, dialogResult) =>
            {
                if (Window.GetWindow(screen.GetView() as DependencyObject ?? new DependencyObject()) is Window window)
                {
                    if (dialogResult.HasValue && window.IsLoaded && System.Windows.Interop.ComponentDispatcher.IsThreadModal)
                        window.DialogResult = dialogResult;
                    else
                        window.Close();
                }
            };
        }

        public virtual bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
            => CreateWindow(rootModel, true, context, settings).ShowDialog();

        public virtual void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            var window = CreateWindow(rootModel, false, context, settings);
            if (Application.Current != null && Application.Current.MainWindow == null)
                Application.Current.MainWindow = window;
            window.Show();
        }

        protected virtual Window CreateWindow(object rootModel, bool isDialog, object context, IDictionary<string, object> settings)
        {
            var view = EnsureWindow(rootModel, ViewLocator.LocateForModel(rootModel, null, context), isDialog);
            ViewModelBinder.Bind(rootModel, view, context);
            if (rootModel is IHaveDisplayName && !HasBinding(view, Window.TitleProperty))
                view.SetBinding(Window.TitleProperty, "DisplayName");
            ApplySettings(view, settings);
            if (rootModel is IActivate activate)
                activate.Activate();
            if (rootModel is IDeactivate deactivate)
                view.Closed += (s, e) => deactivate.Deactivate(true);
            // Caliburn's conductor cancels the close and closes the window later when CanClose
            // answers after returning. Here an answer not given during the call leaves canClose
            // true, and the window closes.
            if (rootModel is IGuardClose guard)
                view.Closing += (s, e) =>
                {
                    var canClose = true;
                    guard.CanClose(result => canClose = result);
                    e.Cancel = !canClose;
                };
            return view;
        }

        /// <summary>
        /// Caliburn makes the active window a dialog's owner, falling back to the main window, even
        /// when the view is already a Window. Here only a wrapped view gets an owner, and that
        /// owner is the main window.
        /// </summary>
        protected virtual Window EnsureWindow(object model, object view, bool isDialog)
        {
            if (view is Window window)
                return window;
            window = new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
            var owner = Application.Current?.MainWindow;
            if (isDialog && owner != null && owner != window && owner.IsLoaded)
            {
                window.Owner = owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            return window;
        }

        protected static bool HasBinding(FrameworkElement element, DependencyProperty property)
            => System.Windows.Data.BindingOperations.GetBindingBase(element, property) != null;

        protected static void ApplySettings(object target, IEnumerable<KeyValuePair<string, object>> settings)
        {
            if (settings == null) return;
            foreach (var pair in settings)
            {
                var property = target.GetType().GetProperty(pair.Key);
                if (property == null) continue;
                var value = pair.Value;
                if (property.PropertyType == typeof(SizeToContent) && value is bool sizeToContent)
                    value = sizeToContent ? SizeToContent.WidthAndHeight : SizeToContent.Manual;
                else if (value != null && !property.PropertyType.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, property.PropertyType);
                property.SetValue(target, value, null);
            }
        }
    }
}
