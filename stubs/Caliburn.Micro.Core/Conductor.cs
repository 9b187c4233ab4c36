// Stand-in for Caliburn.Micro.Core 3.x: conductors that own child screens and activate one (or all) of them
// while they are active themselves.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Caliburn.Micro
{
    public abstract class ConductorBase<T> : Screen, IConductor where T : class
    {
        public abstract void ActivateItem(T item);
        public abstract void DeactivateItem(T item, bool close);

        void IConductor.ActivateItem(object item) => ActivateItem((T)item);
        void IConductor.DeactivateItem(object item, bool close) => DeactivateItem((T)item, close);

        protected virtual void OnActivationProcessed(T item, bool success) { }

        protected virtual T EnsureItem(T newItem)
        {
            if (newItem is IChild child && child.Parent != this)
                child.Parent = this;
            return newItem;
        }
    }

    public abstract class ConductorBaseWithActiveItem<T> : ConductorBase<T> where T : class
    {
        private T _activeItem;

        public T ActiveItem
        {
            get { return _activeItem; }
            set { ActivateItem(value); }
        }

        protected virtual void ChangeActiveItem(T newItem, bool closePrevious)
        {
            ScreenExtensions.TryDeactivate(_activeItem, closePrevious);
            newItem = EnsureItem(newItem);
            if (IsActive)
                ScreenExtensions.TryActivate(newItem);
            _activeItem = newItem;
            NotifyOfPropertyChange(nameof(ActiveItem));
            OnActivationProcessed(_activeItem, true);
        }
    }

    /// <summary>Conducts one item at a time; activating another closes the current one.</summary>
    public partial class Conductor<T> : ConductorBaseWithActiveItem<T> where T : class
    {
        public override void ActivateItem(T item)
        {
            if (item != null && item.Equals(ActiveItem))
            {
                if (IsActive)
                    ScreenExtensions.TryActivate(item);
                return;
            }
            CanCloseItem(ActiveItem, canClose => { if (canClose) ChangeActiveItem(item, true); });
        }

        public override void DeactivateItem(T item, bool close)
        {
            if (item == null || !item.Equals(ActiveItem)) return;
            CanCloseItem(item, canClose => { if (canClose) ChangeActiveItem(default(T), close); });
        }

        private static void CanCloseItem(T item, System.Action<bool> callback)
        {
            if (item is IGuardClose guard) guard.CanClose(callback);
            else callback(true);
        }

        protected override void OnActivate() => ScreenExtensions.TryActivate(ActiveItem);

        protected override void OnDeactivate(bool close) => ScreenExtensions.TryDeactivate(ActiveItem, close);

        public partial class Collection
        {
            /// <summary>Owns many items and keeps one of them active.</summary>
            public class OneActive : ConductorBaseWithActiveItem<T>
            {
                public OneActive()
                {
                    Items.CollectionChanged += (s, e) => Parent(e, this);
                }

                public IObservableCollection<T> Items { get; } = new BindableCollection<T>();

                public override void ActivateItem(T item)
                {
                    if (item != null && item.Equals(ActiveItem))
                    {
                        if (IsActive)
                            ScreenExtensions.TryActivate(item);
                        return;
                    }
                    ChangeActiveItem(item, false);
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null) return;
                    if (!close)
                    {
                        ScreenExtensions.TryDeactivate(item, false);
                        return;
                    }
                    if (item is IGuardClose guard)
                        guard.CanClose(canClose => { if (canClose) CloseItemCore(item); });
                    else
                        CloseItemCore(item);
                }

                private void CloseItemCore(T item)
                {
                    if (item.Equals(ActiveItem))
                    {
                        var index = Items.IndexOf(item);
                        ChangeActiveItem(DetermineNextItemToActivate(Items, index), true);
                    }
                    else
                    {
                        ScreenExtensions.TryDeactivate(item, true);
                    }
                    Items.Remove(item);
                }

                protected virtual T DetermineNextItemToActivate(IList<T> list, int lastIndex)
                {
                    var toRemoveAt = lastIndex - 1;
                    if (toRemoveAt == -1 && list.Count > 1) return list[1];
                    if (toRemoveAt > -1 && toRemoveAt < list.Count - 1) return list[toRemoveAt];
                    return default(T);
                }

                protected override T EnsureItem(T newItem)
                {
                    if (newItem == null)
                        return DetermineNextItemToActivate(Items, ActiveItem != null ? Items.IndexOf(ActiveItem) : 0);
                    if (!Items.Contains(newItem))
                        Items.Add(newItem);
                    return base.EnsureItem(newItem);
                }

                protected override void OnActivate() => ScreenExtensions.TryActivate(ActiveItem);

                protected override void OnDeactivate(bool close)
                {
                    if (close)
                    {
                        foreach (var item in Items.ToList())
                            ScreenExtensions.TryDeactivate(item, true);
                        Items.Clear();
                    }
                    else
                    {
                        ScreenExtensions.TryDeactivate(ActiveItem, false);
                    }
                }
            }

            /// <summary>Owns many items, all active while the conductor is active.</summary>
            public class AllActive : ConductorBase<T>
            {
                public AllActive()
                {
                    Items.CollectionChanged += (s, e) => Parent(e, this);
                }

                public IObservableCollection<T> Items { get; } = new BindableCollection<T>();

                public override void ActivateItem(T item)
                {
                    if (item == null) return;
                    item = EnsureItem(item);
                    if (IsActive)
                        ScreenExtensions.TryActivate(item);
                    OnActivationProcessed(item, true);
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null) return;
                    ScreenExtensions.TryDeactivate(item, close);
                    if (close)
                        Items.Remove(item);
                }

                protected override T EnsureItem(T newItem)
                {
                    if (!Items.Contains(newItem))
                        Items.Add(newItem);
                    return base.EnsureItem(newItem);
                }

                protected override void OnActivate()
                {
                    foreach (var item in Items.ToList())
                        ScreenExtensions.TryActivate(item);
                }

                protected override void OnDeactivate(bool close)
                {
                    foreach (var item in Items.ToList())
                        ScreenExtensions.TryDeactivate(item, close);
                    if (close)
                        Items.Clear();
                }
            }

            private static void Parent(NotifyCollectionChangedEventArgs e, object conductor)
            {
                foreach (var item in (e.NewItems ?? new object[0]).OfType<IChild>())
                    item.Parent = conductor;
                foreach (var item in (e.OldItems ?? new object[0]).OfType<IChild>())
                    if (item.Parent == conductor) item.Parent = null;
            }
        }
    }
}
