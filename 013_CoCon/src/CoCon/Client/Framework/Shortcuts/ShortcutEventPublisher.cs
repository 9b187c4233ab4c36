using System;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;

namespace CoCon.Client.Framework.Shortcuts
{
    /// <summary>Published when Ctrl+N is pressed in any window of the application.</summary>
    public class CTRL_N { }

    /// <summary>Published when Ctrl+S is pressed in any window of the application.</summary>
    public class CTRL_S { }

    /// <summary>
    /// Turns key presses into shortcut messages: a Shortcut value is the modifier keys shifted by
    /// eight bits plus the key, and the message is the class named like the Shortcut member.
    /// </summary>
    public class ShortcutEventPublisher
    {
        private readonly IEventAggregator _eventAggregator;

        public ShortcutEventPublisher(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            EventManager.RegisterClassHandler(typeof(Window), Keyboard.PreviewKeyDownEvent, new KeyEventHandler((s, e) => Publish(Keyboard.Modifiers, e.Key)));
        }

        public bool Publish(ModifierKeys modifiers, Key key)
        {
            var shortcut = (Shortcut)(((int)modifiers << 8) | (int)key);
            if (!Enum.IsDefined(typeof(Shortcut), shortcut))
                return false;
            var message = Activator.CreateInstance(Type.GetType($"{typeof(Shortcut).Namespace}.{shortcut}"));
            _eventAggregator.PublishOnUIThread(message);
            return true;
        }
    }
}
