using System.Windows;
using System.Windows.Media;

namespace SolnoRia.ClientFramework
{
    /// <summary>Walks the visual tree of the client's lists (drag and drop of rows and items).</summary>
    public static class VisualTree
    {
        /// <summary>The element itself or its nearest visual ancestor of type T; null when there is none.</summary>
        public static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null && !(current is T))
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            return current as T;
        }
    }

    public static class Utility
    {
        /// <summary>An exception's type, message and stack, with those of its inner exceptions, for the debug log.</summary>
        public static string GetExceptionInfo(System.Exception exception) => exception?.ToString() ?? string.Empty;
    }
}
