/*
 * Connects the ERS module to the rest of the application. Reads are passed through to the module.
 * Each state change the module raises is published as a RecordingStateChanged application event.
 */
using CoCon.Framework.Events.Application;
using CoCon.Recording.Events;
using CoCon.Recording.Models;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CoCon.Recording
{
    [ServiceBehavior]
    public class RecordingService : IRecordingService
    {
        protected RecordingErsModule Module { get; private set; }
        protected IApplicationEventPublisher Publisher { get; private set; }

        public RecordingService(RecordingErsModule module, IApplicationEventPublisher publisher)
        {
            Module = module;
            Publisher = publisher;
            // The subscription lasts for the lifetime of this object, and nothing ever removes it.
            Module.RecordingStateChanged += OnRecordingStateChanged;
        }

        public async Task<string> GetRecordingState()
        {
            return await Module.GetRecordingState();
        }

        private void OnRecordingStateChanged(object sender, string recordingState)
        {
            // One event is published for each change notification, and the module's string is
            // copied into it unchanged.
            Publisher.Publish(new RecordingStateChanged
            {
                State = recordingState
            });
        }
    }
}
