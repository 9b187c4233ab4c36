/*
 * Provides an attached property that pushes each new value into a RadAutoCompleteBox's
 * SelectedItem, so the selection can be set through a binding on this property.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace CoCon.Client.Framework.Components {
    public class RadAutoCompleteBoxBehavior {
        public static readonly DependencyProperty SelectedItemWorkaroundProperty =
            DependencyProperty.RegisterAttached("SelectedItemWorkaround", typeof(object), typeof(RadAutoCompleteBoxBehavior),
            new PropertyMetadata(new object(), (o, e) => {
                RadAutoCompleteBox autobox = o as RadAutoCompleteBox;
                // Null values and targets that are not autocomplete boxes are ignored, so setting
                // this property to null leaves the current selection unchanged.
                if (autobox == null || e.NewValue == null) { return; }
                autobox.SelectedItem = e.NewValue;
            }));

        public static object GetSelectedItemWorkaround(DependencyObject obj) {
            return obj.GetValue(SelectedItemWorkaroundProperty);
        }
        public static void SetSelectedItemWorkaround(DependencyObject obj, object value) {
            obj.SetValue(SelectedItemWorkaroundProperty, value);
        }
    }
}
