// Stand-in for Caliburn.Micro.Core 3.x: the screen life cycle (initialize, activate, deactivate, close) and the
// views attached to a view model.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Caliburn.Micro
{
    public interface IHaveDisplayName { string DisplayName { get; set; } }
    public interface IChild { object Parent { get; set; } }
    public interface IActivate { bool IsActive { get; } void Activate(); }
    public interface IDeactivate { void Deactivate(bool close); }
    public interface IGuardClose { void CanClose(Action<bool> callback); }
    public interface IClose { void TryClose(bool? dialogResult = null); }
    public interface IViewAware { void AttachView(object view, object context = null); object GetView(object context = null); }
    public interface IScreen : IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IClose, INotifyPropertyChangedEx { }

    public interface IConductor
    {
        void ActivateItem(object item);
        void DeactivateItem(object item, bool close);
    }

    public class ViewAware : PropertyChangedBase, IViewAware
    {
        public static readonly object DefaultContext = new object();

        protected IDictionary<object, object> Views { get; } = new Dictionary<object, object>();

        public void AttachView(object view, object context = null)
        {
            Views[context ?? DefaultContext] = view;
            OnViewAttached(view, context);
        }

        public object GetView(object context = null)
        {
            Views.TryGetValue(context ?? DefaultContext, out var view);
            return view;
        }

        protected virtual void OnViewAttached(object view, object context) { }

        /// <summary>Called by the platform when the attached view has loaded.</summary>
        public virtual void ViewLoaded(object view) => OnViewLoaded(view);

        protected virtual void OnViewLoaded(object view) { }
    }

    public class Screen : ViewAware, IScreen, IChild
    {
        /// <summary>Closes the window showing a screen that has no conductor; set by the platform's window manager.</summary>
        public static Action<Screen, bool?> CloseView { get; set; }

        private string _displayName;
        private bool _isActive;

        public Screen() { _displayName = GetType().FullName; }

        public object Parent { get; set; }

        public virtual string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; NotifyOfPropertyChange(nameof(DisplayName)); }
        }

        public bool IsActive
        {
            get { return _isActive; }
            private set { _isActive = value; NotifyOfPropertyChange(nameof(IsActive)); }
        }

        public bool IsInitialized { get; private set; }

        public event EventHandler Activated;
        public event EventHandler<DeactivationEventArgs> Deactivated;

        void IActivate.Activate()
        {
            if (IsActive) return;
            if (!IsInitialized)
            {
                IsInitialized = true;
                OnInitialize();
            }
            IsActive = true;
            OnActivate();
            Activated?.Invoke(this, EventArgs.Empty);
        }

        void IDeactivate.Deactivate(bool close)
        {
            if (!IsActive && !(IsInitialized && close)) return;
            IsActive = false;
            OnDeactivate(close);
            Deactivated?.Invoke(this, new DeactivationEventArgs { WasClosed = close });
        }

        protected virtual void OnInitialize() { }
        protected virtual void OnActivate() { }
        protected virtual void OnDeactivate(bool close) { }

        public virtual void CanClose(Action<bool> callback) => callback(true);

        public virtual void TryClose(bool? dialogResult = null)
        {
            if (Parent is IConductor conductor)
                conductor.DeactivateItem(this, true);
            else
                CloseView?.Invoke(this, dialogResult);
        }
    }

    public class DeactivationEventArgs : EventArgs { public bool WasClosed { get; set; } }

    public static class ScreenExtensions
    {
        public static void TryActivate(object item) => (item as IActivate)?.Activate();

        public static void TryDeactivate(object item, bool close) => (item as IDeactivate)?.Deactivate(close);

        /// <summary>The child is activated and deactivated together with its parent.</summary>
        public static void ConductWith<TChild, TParent>(this TChild child, TParent parent)
            where TChild : IActivate, IDeactivate
            where TParent : Screen
        {
            parent.Activated += (s, e) => child.Activate();
            parent.Deactivated += (s, e) => child.Deactivate(e.WasClosed);
        }
    }
}
