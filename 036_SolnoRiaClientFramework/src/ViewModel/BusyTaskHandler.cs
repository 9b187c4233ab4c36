/*
 * Relays busy-task notifications. Callers raise preview, progress and completion through the On
 * methods, which forward the sender and arguments to the handlers attached to the matching
 * delegate field; nothing happens when none are attached.
 */
using System;
using System.Collections.Concurrent;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public class BusyTaskHandler
    {
        /// <summary>
        /// These are public fields rather than events, so any holder can also replace or invoke
        /// them directly.
        /// </summary>
        public EventHandler<EventArgs> PreviewBusyTask;
        public EventHandler<EventArgs> BusyTaskProgress;
        public EventHandler<EventArgs> BusyTaskCompleted;

        public void OnTaskCompleted(object sender, EventArgs args)
        {
            // Reading the field once into a local means a handler removed between the check and
            // the call cannot cause a null invocation.
            var handler = BusyTaskCompleted;
            handler?.Invoke(sender, args);
        }

        public void OnPreivewTask(object sender, EventArgs args)
        {
            var handler = PreviewBusyTask;
            handler?.Invoke(sender, args);
        }

        public void OnBusyTaskProgress(object sender, EventArgs args)
        {
            BusyTaskProgress?.Invoke(sender, args);
        }
    }

}
