// Stand-in for Caliburn.Micro 3.x (WPF): Message.Attach ("[Event E] = [Action M(p1, p2)]", parameters $this.Prop,
// $eventArgs, $dataContext, $source, an element name or a literal) calls the method on the data context when the
// event fires, or, as Caliburn's actions bubble, on the nearest parent's data context that has it (an item inside a
// list calls its view's model); an element's Action.TargetWithoutContext stands in for its data context as the target
// (a ContextMenu, outside the view's tree); a Can<M> property of the view model enables or disables the element.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Caliburn.Micro
{
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject d) => (string)d.GetValue(AttachProperty);
        public static void SetAttach(DependencyObject d, string value) => d.SetValue(AttachProperty, value);

        private static readonly Regex Trigger = new Regex(@"\[\s*Event\s+(\w+)\s*\]\s*=\s*\[\s*Action\s+(\w+)\s*(?:\((.*)\))?\s*\]");

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FrameworkElement element) || e.NewValue == null) return;
            foreach (var part in ((string)e.NewValue).Split(';'))
            {
                var match = Trigger.Match(part);
                if (!match.Success) continue;
                var parameters = match.Groups[3].Success
                    ? match.Groups[3].Value.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToArray()
                    : new string[0];
                AttachAction(element, match.Groups[1].Value, match.Groups[2].Value, parameters);
            }
        }

        internal static void AttachAction(FrameworkElement element, string eventName, string methodName, string[] parameters)
        {
            var eventInfo = element.GetType().GetEvent(eventName);
            if (eventInfo == null) return;
            var handler = new ActionHandler(element, methodName, parameters);
            var invoke = typeof(ActionHandler).GetMethod(nameof(ActionHandler.Invoke));
            eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, handler, invoke));
            var guard = "Can" + methodName;
            element.DataContextChanged += (s, args) => handler.BindGuard(guard);
            handler.BindGuard(guard);
        }

        private class ActionHandler
        {
            private readonly FrameworkElement _element;
            private readonly string _methodName;
            private readonly string[] _parameters;

            public ActionHandler(FrameworkElement element, string methodName, string[] parameters)
            {
                _element = element;
                _methodName = methodName;
                _parameters = parameters;
            }

            public void BindGuard(string guard)
            {
                var target = _element.DataContext;
                if (target?.GetType().GetProperty(guard) != null && BindingOperations.GetBindingBase(_element, UIElement.IsEnabledProperty) == null)
                    _element.SetBinding(UIElement.IsEnabledProperty, new Binding(guard) { Mode = BindingMode.OneWay });
            }

            public void Invoke(object sender, EventArgs eventArgs)
            {
                object target = null;
                MethodInfo method = null;
                for (DependencyObject current = _element; method == null && current != null;
                     current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
                {
                    target = Xaml.Action.GetTargetWithoutContext(current) ?? (current as FrameworkElement)?.DataContext;
                    method = target?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                        .FirstOrDefault(m => m.Name == _methodName && m.GetParameters().Length == _parameters.Length);
                }
                if (method == null) return;
                var values = method.GetParameters().Select((p, i) => Convert(Resolve(_parameters[i], sender, eventArgs), p.ParameterType)).ToArray();
                method.Invoke(target, values);
            }

            private object Resolve(string parameter, object sender, EventArgs eventArgs)
            {
                var lower = parameter.ToLowerInvariant();
                if (lower == "$eventargs") return eventArgs;
                if (lower == "$datacontext") return _element.DataContext;
                if (lower == "$source") return sender;
                if (lower == "$view") return _element;
                if (lower.StartsWith("$this"))
                    return lower == "$this" ? (object)_element : ThisProperty(parameter.Substring(6));
                var named = _element.FindName(parameter);
                if (named != null) return named;
                return parameter.Trim('\'');
            }

            /// <summary>The element's property of that name; one that hides a base class's (Telerik's SelectedItems) wins.</summary>
            private object ThisProperty(string name)
            {
                for (var type = _element.GetType(); type != null; type = type.BaseType)
                {
                    var property = type.GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                    if (property != null)
                        return property.GetValue(_element, null);
                }
                return null;
            }

            private static object Convert(object value, Type type)
            {
                if (value == null || type.IsInstanceOfType(value)) return value;
                var underlying = Nullable.GetUnderlyingType(type) ?? type;
                if (underlying.IsEnum) return Enum.Parse(underlying, value.ToString());
                return System.Convert.ChangeType(value, underlying);
            }
        }
    }
}

namespace Caliburn.Micro.Xaml
{
    /// <summary>
    /// Action.TargetWithoutContext: the object the actions of an element and of those inside it call, its data context
    /// left as it is. Outside the Caliburn.Micro namespace (XAML reaches it through the same one), so that code using
    /// both System and Caliburn.Micro keeps System.Action.
    /// </summary>
    public static class Action
    {
        public static readonly DependencyProperty TargetWithoutContextProperty = DependencyProperty.RegisterAttached(
            "TargetWithoutContext", typeof(object), typeof(Action), new PropertyMetadata(null));

        public static object GetTargetWithoutContext(DependencyObject d) => d.GetValue(TargetWithoutContextProperty);
        public static void SetTargetWithoutContext(DependencyObject d, object value) => d.SetValue(TargetWithoutContextProperty, value);
    }
}
