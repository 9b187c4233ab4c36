using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq.Expressions;
using Caliburn.Micro;

namespace CoCon.Client.Framework.Caliburn.Shell
{

    /// <summary>
    /// Tracks each changed property's original value; HasDirtied is true while any entry remains.
    /// </summary>
    public class PropertyChangedWithDirtySupportBase : PropertyChangedBase, IDirtySupport
    {
        public bool HasDirtied { get { return _changes.Count > 0; } }
        public event PropertyChangedEventHandler DirtyStatusChanged;
        private System.Type _myType;
        private ConcurrentDictionary<string, object> _changes = new ConcurrentDictionary<string, object>();

        public PropertyChangedWithDirtySupportBase()
        {
            // GetType gives the derived type, so reflection finds properties declared by
            // subclasses.
            _myType = GetType();
        }

        /// <summary>
        /// Clears all changes and raises DataChanges with an empty propertyname
        /// </summary>
        public void ClearTheDirty()
        {
            _changes.Clear();
            // An empty property name tells listeners that every property may have changed.
            RaiseDataChanged(String.Empty);
        }

        public object GetDirtiedProperty(string propertyName)
        {
            // Returns the original value, so null means either unchanged or originally null.
            if (string.IsNullOrEmpty(propertyName) || !_changes.ContainsKey(propertyName))
                return null;

            return _changes[propertyName];
        }

        /// <summary>
        /// Call before assigning the backing field: the first call reads the current value by
        /// reflection and keeps it as the original.
        /// </summary>
        public void NotifyDirtyChanging<TProperty>(Expression<Func<TProperty>> property, object newPropertyValue)
        {
            var propName = ExpressionExtensions.GetMemberInfo(property).Name;
            if (string.IsNullOrWhiteSpace(propName))
                return;

            // A property whose original value was null never matches here, so it stays dirty until
            // ClearTheDirty.
            if (_changes.ContainsKey(propName))
            {
                // The property exists in the dictionary.  Two options.
                // 1 ... the value has changed, so continue to monitor it
                // 2 ... the value has returned to its original value, so remove from the dictionary and leave in the normal state.
                if (_changes[propName] != null && _changes[propName].Equals(newPropertyValue))
                {
                    // Returned to its original value...
                    object unused;
                    _changes.TryRemove(propName, out unused);
                    RaiseDataChanged(propName);
                }
                // else, no action, the property is already being monitored
            }
            else
            {
                // First change to the property, so get the original value and add to the dictionary
                if (!_changes.TryAdd(propName, TestAndCastClassProperty(propName)))
                    throw new ArgumentException("Unable to add specified property to the changed data dictionary.");

                RaiseDataChanged(propName);
            }
        }

        private void RaiseDataChanged(string propertyName)
        {
            if (DirtyStatusChanged != null)
                DirtyStatusChanged(this, new PropertyChangedEventArgs(propertyName));

            // HasDirtied is raised on every add or remove because the count may have crossed zero.
            NotifyOfPropertyChange(() => HasDirtied);
        }

        private object TestAndCastClassProperty(string Property)
        {
            if (string.IsNullOrWhiteSpace(Property)) return null;

            var prop = _myType.GetProperty(Property);

            return prop == null ? null : prop.GetValue(this, null);
        }
    }
}
