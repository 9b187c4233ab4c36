// Stand-in for Caliburn.Micro 3.x (WPF): binds a named element to the view model property of the same name through
// the convention registered for the element's type (or its nearest base type), with the selection and item
// template helpers the conventions use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

namespace Caliburn.Micro
{
    public class ElementConvention
    {
        public Type ElementType;
        public string ParameterProperty;
        public Func<DependencyObject, DependencyProperty> GetBindableProperty;
        public Func<Type, string, PropertyInfo, FrameworkElement, ElementConvention, bool> ApplyBinding;
    }

    public static class ConventionManager
    {
        private static readonly Dictionary<Type, ElementConvention> Conventions = new Dictionary<Type, ElementConvention>();

        public static readonly IValueConverter BooleanToVisibilityConverter = new BooleanToVisibilityConverter();

        public static DataTemplate DefaultItemTemplate = (DataTemplate)XamlReader.Parse(
            "<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:cal='http://www.caliburnproject.org'>" +
            "<ContentControl cal:View.Model='{Binding}' IsTabStop='False' /></DataTemplate>");

        public static DataTemplate DefaultHeaderTemplate = (DataTemplate)XamlReader.Parse(
            "<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'><TextBlock Text='{Binding DisplayName, Mode=TwoWay}' /></DataTemplate>");

        static ConventionManager()
        {
            AddElementConvention<UIElement>(UIElement.VisibilityProperty, "Visibility", "Loaded");
            AddElementConvention<TextBlock>(TextBlock.TextProperty, "Text", "DataContextChanged");
            AddElementConvention<TextBox>(TextBox.TextProperty, "Text", "TextChanged");
            AddElementConvention<PasswordBox>(PasswordBox.DataContextProperty, "DataContext", "PasswordChanged");
            AddElementConvention<ToggleButton>(ToggleButton.IsCheckedProperty, "IsChecked", "Click");
            AddElementConvention<RangeBase>(RangeBase.ValueProperty, "Value", "ValueChanged");
            AddElementConvention<ItemsControl>(ItemsControl.ItemsSourceProperty, "DataContext", "Loaded").ApplyBinding =
                (viewModelType, path, property, element, convention) =>
                {
                    if (!SetBindingWithoutBindingOrValueOverwrite(viewModelType, path, property, element, convention, ItemsControl.ItemsSourceProperty))
                        return false;
                    if (element is Selector)
                        ConfigureSelectedItem(element, Selector.SelectedItemProperty, viewModelType, path);
                    if (element is TabControl tabControl)
                    {
                        if (tabControl.ContentTemplate == null && tabControl.ContentTemplateSelector == null)
                            tabControl.ContentTemplate = DefaultItemTemplate;
                        ApplyHeaderTemplate(tabControl, ItemsControl.ItemTemplateProperty, ItemsControl.ItemTemplateSelectorProperty, viewModelType);
                    }
                    else if (((ItemsControl)element).ItemTemplate == null && string.IsNullOrEmpty(((ItemsControl)element).DisplayMemberPath)
                             && property.PropertyType.IsGenericType && !property.PropertyType.GetGenericArguments()[0].IsValueType
                             && property.PropertyType.GetGenericArguments()[0] != typeof(string)
                             && !(element is Selector && !typeof(INotifyPropertyChangedEx).IsAssignableFrom(property.PropertyType.GetGenericArguments()[0])))
                        ((ItemsControl)element).ItemTemplate = DefaultItemTemplate;
                    return true;
                };
            AddElementConvention<ContentControl>(View.ModelProperty, "DataContext", "Loaded").ApplyBinding =
                (viewModelType, path, property, element, convention) =>
                {
                    var type = property.PropertyType;
                    if (type == typeof(string) || type.IsValueType)
                        return SetBindingWithoutBindingOrValueOverwrite(viewModelType, path, property, element, convention, ContentControl.ContentProperty);
                    return SetBindingWithoutBindingOrValueOverwrite(viewModelType, path, property, element, convention, View.ModelProperty);
                };
        }

        public static ElementConvention AddElementConvention<T>(DependencyProperty bindableProperty, string parameterProperty, string eventName)
        {
            var convention = new ElementConvention
            {
                ElementType = typeof(T),
                ParameterProperty = parameterProperty,
                GetBindableProperty = element => bindableProperty,
            };
            convention.ApplyBinding = (viewModelType, path, property, element, c) =>
                SetBindingWithoutBindingOrValueOverwrite(viewModelType, path, property, element, c, c.GetBindableProperty(element));
            Conventions[typeof(T)] = convention;
            return convention;
        }

        public static ElementConvention GetElementConvention(Type elementType)
        {
            for (var type = elementType; type != null; type = type.BaseType)
                if (Conventions.TryGetValue(type, out var convention))
                    return convention;
            return null;
        }

        internal static void ApplyConvention(Type viewModelType, string path, PropertyInfo property, FrameworkElement element)
        {
            var convention = GetElementConvention(element.GetType());
            convention?.ApplyBinding(viewModelType, path, property, element, convention);
        }

        public static bool HasBinding(FrameworkElement element, DependencyProperty property)
            => BindingOperations.GetBindingBase(element, property) != null;

        public static bool SetBindingWithoutBindingOrValueOverwrite(Type viewModelType, string path, PropertyInfo property,
            FrameworkElement element, ElementConvention convention, DependencyProperty bindableProperty)
        {
            if (bindableProperty == null || HasBinding(element, bindableProperty))
                return false;
            if (element.ReadLocalValue(bindableProperty) != DependencyProperty.UnsetValue)
                return false;
            var binding = new Binding(path);
            if (bindableProperty == UIElement.VisibilityProperty && property.PropertyType == typeof(bool))
                binding.Converter = BooleanToVisibilityConverter;
            if (property.CanWrite && property.GetSetMethod() != null && bindableProperty != UIElement.VisibilityProperty)
                binding.Mode = BindingMode.TwoWay;
            else if (!property.CanWrite || property.GetSetMethod() == null)
                binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(element, bindableProperty, binding);
            return true;
        }

        public static IEnumerable<string> DerivePotentialSelectionNames(string name)
        {
            var singular = name.EndsWith("ies") ? name.Substring(0, name.Length - 3) + "y"
                : name.EndsWith("s") ? name.Substring(0, name.Length - 1) : name;
            return new[] { "Active" + singular, "Selected" + singular, "Current" + singular };
        }

        public static void ConfigureSelectedItem(FrameworkElement selector, DependencyProperty selectedItemProperty, Type viewModelType, string path)
        {
            if (HasBinding(selector, selectedItemProperty))
                return;
            var dot = path.LastIndexOf('.');
            var baseName = path.Substring(dot + 1);
            foreach (var name in DerivePotentialSelectionNames(baseName))
            {
                if (viewModelType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) == null)
                    continue;
                BindingOperations.SetBinding(selector, selectedItemProperty, new Binding(path.Replace(baseName, name)) { Mode = BindingMode.TwoWay });
                return;
            }
        }

        public static void ApplyHeaderTemplate(FrameworkElement element, DependencyProperty headerTemplateProperty,
            DependencyProperty headerTemplateSelectorProperty, Type viewModelType)
        {
            if (element.GetValue(headerTemplateProperty) != null || element.GetValue(headerTemplateSelectorProperty) != null)
                return;
            element.SetValue(headerTemplateProperty, DefaultHeaderTemplate);
        }
    }
}
