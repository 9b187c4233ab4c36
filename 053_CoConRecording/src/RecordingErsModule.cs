/*
 * Links the "recording" ERS module to its "current_state" key. Reads of that key go through Get.
 * Pushed updates come in through a subscription that the constructor sets up, and each one is
 * raised again as a .NET event carrying the value as a string.
 */
using System;
using CoCon.Framework.Connection;
using CoCon.Framework.Legacy;
using CoCon.Recording.Models;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace CoCon.Recording
{
    public class RecordingErsModule : ErsModule
    {
        public const string RECORDING_STATE = "current_state";

        public event EventHandler<string> RecordingStateChanged;

        public RecordingErsModule(IErsClient client, ISettingsProvider settingsProvider)
            : base(client, settingsProvider)
        {
            // The handler is registered at construction, so updates can arrive as soon as the
            // object exists.
            Subscribe(RECORDING_STATE, data => OnRecordingStateChanged(data.ToString()));
        }

        protected override string Name
        {
            get { return "recording"; }
        }

        public async Task<string> GetRecordingState()
        {
            return await Get<string>(RECORDING_STATE, null);
        }

        private void OnRecordingStateChanged(string recordingState)
        {
            // When nothing is subscribed, the update is dropped without error.
            RecordingStateChanged?.Invoke(this, recordingState);
        }
    }
}
