// Stand-in for Caliburn.Micro 3.x (WPF): finds a view model's view by name (X.YViewModel -> X.YView, or X.Y; with a
// context C: X.Y.C) in the selected assemblies, looking at base types too, binds it by name and attaches it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]
[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro.Xaml")]

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        public static Type LocateTypeForModelType(Type modelType, DependencyObject displayLocation, object context)
        {
            for (var type = modelType; type != null && type != typeof(object); type = type.BaseType)
            {
                var name = type.FullName.Split('`')[0];
                var candidates = new List<string>();
                if (name.EndsWith("ViewModel"))
                {
                    var baseName = name.Substring(0, name.Length - "ViewModel".Length);
                    if (context != null)
                        candidates.Add(baseName + "." + context);
                    else
                    {
                        candidates.Add(baseName + "View");
                        candidates.Add(baseName);
                    }
                }
                foreach (var candidate in candidates)
                {
                    var viewType = AssemblySource.Instance.Concat(new[] { type.Assembly })
                        .Select(a => a.GetType(candidate, false))
                        .FirstOrDefault(t => t != null && typeof(UIElement).IsAssignableFrom(t));
                    if (viewType != null)
                        return viewType;
                }
            }
            return null;
        }

        public static UIElement LocateForModel(object model, DependencyObject displayLocation, object context)
        {
            if (model is IViewAware viewAware && viewAware.GetView(context) is FrameworkElement cached && !(cached is Window) && cached.Parent == null)
                return cached;
            var viewType = LocateTypeForModelType(model.GetType(), displayLocation, context);
            if (viewType == null)
                return new TextBlock { Text = $"Cannot find view for {model.GetType()}." };
            UIElement view = null;
            // In this stub a throwing container is ignored and the parameterless constructor is
            // used; in Caliburn.Micro the exception propagates.
            try { view = IoC.GetAllInstances(viewType).FirstOrDefault() as UIElement; }
            catch (Exception) { }
            view = view ?? (UIElement)Activator.CreateInstance(viewType);
            // A view built by the container through another constructor still needs its XAML loaded.
            viewType.GetMethod("InitializeComponent", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null)?.Invoke(view, null);
            return view;
        }
    }

    public static class ViewModelBinder
    {
        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            if (view is FrameworkElement element)
            {
                element.DataContext = viewModel;
                BindNamedElements(viewModel, element);
                if (viewModel is ViewAware aware)
                {
                    if (element.IsLoaded) aware.ViewLoaded(element);
                    else element.Loaded += (s, e) => aware.ViewLoaded(element);
                }
            }
            (viewModel as IViewAware)?.AttachView(view, context);
        }

        private static void BindNamedElements(object viewModel, FrameworkElement root)
        {
            var modelType = viewModel.GetType();
            foreach (var element in NamedElements(root))
            {
                var method = modelType.GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m.Name == element.Name && !m.IsSpecialName);
                if (method != null)
                {
                    // Actions are attached here with no parameters; Caliburn.Micro passes each
                    // method parameter by matching its name to a named element or special value.
                    Message.AttachAction(element, DefaultEvent(element), method.Name, new string[0]);
                    continue;
                }
                var property = modelType.GetProperty(element.Name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                    ConventionManager.ApplyConvention(modelType, element.Name, property, element);
            }
        }

        private static IEnumerable<FrameworkElement> NamedElements(FrameworkElement root)
        {
            var queue = new Queue<DependencyObject>(new[] { root });
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (current != root && current is FrameworkElement fe && !string.IsNullOrEmpty(fe.Name))
                    yield return fe;
                if (current is UserControl && current != root)
                    continue;
                foreach (var child in LogicalTreeHelper.GetChildren(current).OfType<DependencyObject>())
                    queue.Enqueue(child);
            }
        }

        private static string DefaultEvent(FrameworkElement element)
        {
            if (element is ButtonBase || element is MenuItem) return "Click";
            if (element is Selector) return "SelectionChanged";
            return "Loaded";
        }
    }

    /// <summary>View.Model: shows the located view of the bound model (for View.Context, that context's view) inside a content control.</summary>
    public static class View
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.RegisterAttached(
            "Model", typeof(object), typeof(View), new PropertyMetadata(null, OnModelChanged));

        public static readonly DependencyProperty ContextProperty = DependencyProperty.RegisterAttached(
            "Context", typeof(object), typeof(View), new PropertyMetadata(null, (d, e) => OnModelChanged(d, new DependencyPropertyChangedEventArgs(ModelProperty, null, GetModel(d)))));

        public static object GetContext(DependencyObject d) => d.GetValue(ContextProperty);
        public static void SetContext(DependencyObject d, object value) => d.SetValue(ContextProperty, value);

        public static object GetModel(DependencyObject d) => d.GetValue(ModelProperty);
        public static void SetModel(DependencyObject d, object value) => d.SetValue(ModelProperty, value);

        private static void OnModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a content control takes the view in this stub; Caliburn.Micro also fills other
            // elements through their content property.
            if (!(d is ContentControl host)) return;
            if (e.NewValue == null)
            {
                host.Content = null;
                return;
            }
            var view = ViewLocator.LocateForModel(e.NewValue, host, GetContext(d));
            ViewModelBinder.Bind(e.NewValue, view, GetContext(d));
            host.Content = view;
        }
    }
}
