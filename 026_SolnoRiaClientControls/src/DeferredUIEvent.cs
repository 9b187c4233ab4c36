using System;
using System.Windows.Threading;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Passes a burst of UI events on as one: every OnEvent restarts the wait, and the handler
    /// runs once on the dispatcher's thread when no further event came for the given seconds,
    /// with the sender and arguments of the last event.
    /// </summary>
    public class DeferredUIEvent
    {
        private readonly EventHandler _handler;
        private readonly DispatcherTimer _timer;
        private object _sender;
        private EventArgs _args;

        public DeferredUIEvent(EventHandler handler, double delaySeconds, Dispatcher dispatcher)
        {
            _handler = handler;
            _timer = new DispatcherTimer(TimeSpan.FromSeconds(delaySeconds), DispatcherPriority.Normal, Elapsed, dispatcher);
            _timer.Stop();
        }

        public void OnEvent(object sender, EventArgs e)
        {
            _sender = sender;
            _args = e;
            _timer.Stop();
            _timer.Start();
        }

        private void Elapsed(object sender, EventArgs e)
        {
            _timer.Stop();
            _handler?.Invoke(_sender, _args ?? EventArgs.Empty);
        }
    }
}

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Runs the last action handed to OnAction once, on the dispatcher's thread, when no further action came for the
    /// given seconds.
    /// </summary>
    public class DeferredAction
    {
        private readonly DeferredUIEvent _event;
        private System.Action _action;

        public DeferredAction(double delaySeconds, System.Windows.Threading.Dispatcher dispatcher)
        {
            _event = new DeferredUIEvent((s, e) => _action?.Invoke(), delaySeconds, dispatcher);
        }

        public void OnAction(System.Action action)
        {
            _action = action;
            _event.OnEvent(this, System.EventArgs.Empty);
        }
    }
}
