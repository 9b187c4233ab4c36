// Stand-in for Caliburn.Micro.Core 3.x: change notification raised through Execute (the UI thread once the platform
// sets it), and a collection that can add or remove many items with one notification.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Caliburn.Micro
{
    public interface INotifyPropertyChangedEx : INotifyPropertyChanged
    {
        bool IsNotifying { get; set; }
        void NotifyOfPropertyChange(string propertyName);
        void Refresh();
    }

    public class PropertyChangedBase : INotifyPropertyChangedEx
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsNotifying { get; set; } = true;

        public virtual void Refresh() => NotifyOfPropertyChange(string.Empty);

        public virtual void NotifyOfPropertyChange([CallerMemberName] string propertyName = null)
        {
            if (IsNotifying && PropertyChanged != null)
                Execute.OnUIThread(() => OnPropertyChanged(new PropertyChangedEventArgs(propertyName)));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
            => NotifyOfPropertyChange(property.GetMemberInfo().Name);

        protected void OnPropertyChanged(PropertyChangedEventArgs e) => PropertyChanged?.Invoke(this, e);

        public virtual bool Set<T>(ref T oldValue, T newValue, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return false;
            oldValue = newValue;
            NotifyOfPropertyChange(propertyName);
            return true;
        }
    }

    public static class ExpressionExtensions
    {
        public static MemberInfo GetMemberInfo(this Expression expression)
        {
            var lambda = (LambdaExpression)expression;
            var body = lambda.Body is UnaryExpression unary ? unary.Operand : lambda.Body;
            return ((MemberExpression)body).Member;
        }
    }

    public interface IObservableCollection<T> : IList<T>, INotifyPropertyChangedEx, INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> items);
        void RemoveRange(IEnumerable<T> items);
    }

    public class BindableCollection<T> : ObservableCollection<T>, IObservableCollection<T>
    {
        public BindableCollection() { }

        public BindableCollection(IEnumerable<T> collection) : base(collection) { }

        public bool IsNotifying { get; set; } = true;

        public void NotifyOfPropertyChange(string propertyName)
        {
            if (IsNotifying)
                Execute.OnUIThread(() => OnPropertyChanged(new PropertyChangedEventArgs(propertyName)));
        }

        public void Refresh() => Execute.OnUIThread(() =>
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        });

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (IsNotifying)
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (IsNotifying)
                base.OnPropertyChanged(e);
        }

        protected override void InsertItem(int index, T item) => Execute.OnUIThread(() => base.InsertItem(index, item));
        protected override void SetItem(int index, T item) => Execute.OnUIThread(() => base.SetItem(index, item));
        protected override void RemoveItem(int index) => Execute.OnUIThread(() => base.RemoveItem(index));
        protected override void ClearItems() => Execute.OnUIThread(() => base.ClearItems());

        public virtual void AddRange(IEnumerable<T> items) => Execute.OnUIThread(() =>
        {
            var notifying = IsNotifying;
            IsNotifying = false;
            foreach (var item in items)
                base.InsertItem(Count, item);
            IsNotifying = notifying;
            Refresh();
        });

        public virtual void RemoveRange(IEnumerable<T> items) => Execute.OnUIThread(() =>
        {
            var notifying = IsNotifying;
            IsNotifying = false;
            foreach (var item in new List<T>(items))
            {
                var index = IndexOf(item);
                if (index >= 0)
                    base.RemoveItem(index);
            }
            IsNotifying = notifying;
            Refresh();
        });
    }
}
