/*
 * Contract for objects that record pending property changes by expression, raise an event on dirty
 * status, and discard them together.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public interface IDirtySupport
    {
        event PropertyChangedEventHandler DirtyStatusChanged;

        void NotifyDirtyChanging<TProperty>(Expression<Func<TProperty>> property, object newPropertyValue);

        object GetDirtiedProperty(string propertyName);

        void ClearTheDirty();

        bool HasDirtied { get; }

    }
}
