/*
 * Walks up the visual tree from an element's parent to the nearest ancestor of type T, returning
 * null when there is none. The element itself is never tested.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CoCon.Client.Framework.Extensions {
    public static class VisualTreeExtansion{
        public static T FindSpecifiedParent<T>(this DependencyObject source) where T : class, new() {
            DependencyObject parent = VisualTreeHelper.GetParent(source);
            while (parent != null && !(parent is T)) {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
    }
}
