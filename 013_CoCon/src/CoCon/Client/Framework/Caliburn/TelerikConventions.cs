/*
 * Registers Caliburn.Micro element conventions for Telerik controls. Each convention tells the
 * framework which dependency property a named element binds to, which property supplies action
 * parameters and which event triggers actions. RadTabControl and DataControl get custom
 * ApplyBinding logic; the other controls use simple property/event pairs. Install must run before
 * views are bound, which the bootstrapper ensures by calling it in Configure.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Caliburn.Micro;

namespace CoCon.Client.Framework.Caliburn
{
    public static class TelerikConventions
    {
        public static void Install()
        {
            // The convention returns false when ItemsSource already has a binding or an explicit
            // value, so XAML settings take priority. Otherwise it adds a content template, a
            // selected-item binding and a header template.
            ConventionManager.AddElementConvention<RadTabControl>(ItemsControl.ItemsSourceProperty, "ItemsSource", "SelectionChanged")
                             .ApplyBinding = (viewModelType, path, property, element, convention) =>
                             {
                                 if (!ConventionManager.SetBindingWithoutBindingOrValueOverwrite(viewModelType, path, property, element, convention, ItemsControl.ItemsSourceProperty))
                                 {
                                     return false;
                                 }
                                 RadTabControl tabControl = (RadTabControl)element;
                                 // Only the first generic argument is inspected. For
                                 // ObservableCollection<TabViewModel>, the item type is a
                                 // reference type other than string, so each tab's content is
                                 // composed from its view model. List<string> and List<int> get no
                                 // template.
                                 if (tabControl.ContentTemplate == null && tabControl.ContentTemplateSelector == null && property.PropertyType.IsGenericType)
                                 {
                                     Type itemType = property.PropertyType.GetGenericArguments().First();
                                     if (!itemType.IsValueType && !typeof(string).IsAssignableFrom(itemType))
                                     {
                                         tabControl.ContentTemplate = ConventionManager.DefaultItemTemplate;
                                     }
                                 }

                                 // Lets Caliburn look up a matching selection property on the view
                                 // model, such as SelectedTab for Tabs, and bind it to the tab
                                 // control's SelectedItem.
                                 ConventionManager.ConfigureSelectedItem(element, Selector.SelectedItemProperty, viewModelType, path);

                                 if (String.IsNullOrEmpty(tabControl.DisplayMemberPath))
                                 {
                                     // Header templates are added only when DisplayMemberPath is
                                     // empty, because a DisplayMemberPath already defines how
                                     // headers show.
                                     ConventionManager.ApplyHeaderTemplate(tabControl, ItemsControl.ItemTemplateProperty, ItemsControl.ItemTemplateSelectorProperty, viewModelType);
                                 }
                                 return true;
                             };

            //bind all menu items to DataContext instead of ItemsSource
            ConventionManager.AddElementConvention<RadMenuItem>(ItemsControl.ItemsSourceProperty, "DataContext", "Click");

            // The busy indicator binds IsBusy, and the Loaded event is its default action trigger.
            ConventionManager.AddElementConvention<RadBusyIndicator>(RadBusyIndicator.IsBusyProperty, "IsBusy", "Loaded");

            ConventionManager.AddElementConvention<RadMaskedTextInput>(RadMaskedTextInput.ValueProperty, "Value", "ValueChanged");
            ConventionManager.AddElementConvention<RadMaskedCurrencyInput>(RadMaskedCurrencyInput.ValueProperty, "Value", "ValueChanged");
            ConventionManager.AddElementConvention<RadMaskedDateTimeInput>(RadMaskedDateTimeInput.ValueProperty, "Value", "ValueChanged");
            ConventionManager.AddElementConvention<RadMaskedNumericInput>(RadMaskedNumericInput.ValueProperty, "Value", "ValueChanged");
            ConventionManager.AddElementConvention<RadDateTimePicker>(RadDateTimePicker.SelectedValueProperty, "SelectedValue", "SelectionChanged");

            // The third argument, "SelectedItem", is the property passed as the action parameter;
            // ItemsSource is still the bound property.
            ConventionManager.AddElementConvention<DataControl>(DataControl.ItemsSourceProperty, "SelectedItem", "SelectionChanged")
                             .ApplyBinding = (viewModelType, path, property, element, convention) =>
                             {
                                 if (!ConventionManager.SetBindingWithoutBindingOrValueOverwrite(viewModelType, path, property, element, convention, DataControl.ItemsSourceProperty))
                                 {
                                     return false;
                                 }
                                 // A SelectedItem binding already written in XAML is kept, and no
                                 // convention-derived binding is added.
                                 if (ConventionManager.HasBinding(element, DataControl.SelectedItemProperty))
                                     return true;
                                 // Takes the last path segment. For "Order.Items", the dot at
                                 // index 5 gives start 6 and baseName "Items"; for "Items", -1
                                 // becomes 0 and the whole path is used.
                                 var dot = path.LastIndexOf('.');
                                 dot = dot == -1 ? 0 : dot + 1;
                                 var baseName = path.Substring(dot);

                                 // Caliburn derives names such as ActiveItem, SelectedItem and
                                 // CurrentItem from "Items". Each name that exists as a public
                                 // instance property, matched case-insensitively, is substituted
                                 // into the path and bound two-way. If several match, each
                                 // SetBinding replaces the previous one, so the last match wins.
                                 foreach (var potentialName in ConventionManager.DerivePotentialSelectionNames(baseName).Where(potentialName => viewModelType.GetProperty(potentialName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null).Select(potentialName => path.Replace(baseName, potentialName)))
                                 {
                                     var selectedItemBinding = new Binding(potentialName) { Mode = BindingMode.TwoWay };
                                     BindingOperations.SetBinding(element, DataControl.SelectedItemProperty, selectedItemBinding);
                                 }
                                 return true;
                             };
        }
    }
}
