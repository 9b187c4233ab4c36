using System.Windows;
using System.Windows.Controls;

namespace SolnoRia
{
    /// <summary>
    /// Items control that wraps every item in a ContentPresenter, so items that are UI elements
    /// still go through the item template.
    /// </summary>
    public class MyItemsControl : ItemsControl
    {
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // returning false to force WPF to wrap our items inside ContentPresenter containers, 
            // rather than using them as-is (which is the default behavior of ItemsControl)
            return false;
        }

        /// <summary>
        /// Element is always a ContentPresenter here, because IsItemItsOwnContainerOverride returns
        /// false for every item.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            // here, we set up the ContentTemplate of each ContentPresenter 
            // to become the same as the ItemsControl's ItemTemplate;
            // if the inner ItemsControl has an ItemTemplate set (actually, if the Content 
            // is set to the same value as the one our container is bound to), it will later
            // choose to use the ItemTemplate (not the ContentTemplate) for rendering its data
            ((ContentPresenter)element).ContentTemplate = ItemTemplate;
        }
    }
}
