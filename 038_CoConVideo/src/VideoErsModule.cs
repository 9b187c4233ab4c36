/*
 * Wraps the remote "video" service in typed async calls that return Data-namespace types. Each
 * method passes one of the request names below to the base class Get, Set, Request or Execute.
 * Reads use Get. Save and remove use Request with a second name, "configs", so the reply is the
 * remaining configuration list rather than the changed item. One default JsonSerializerSettings
 * instance, built in the constructor, is shared by the Set and Request calls.
 */
using CoCon.Framework.Connection;
using CoCon.Framework.Legacy;
using CoCon.Video.Data;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CoCon.Video {
	public class VideoErsModule: ErsModule {

		protected override string Name {
			get {
				return "video";
			}
		}

		/// <summary>
		/// Request names sent to the service; ALL_CONFIGURATIONS also serves as the reply name for
		/// the save and remove requests.
		/// </summary>
		const string
			ALL_CONFIGURATIONS = "configs",
			CURRENT_CONFIGURATION = "curr_config",
			CONFIGURATION = "config",
			SAVE_CONFIGURATION = "save_config",
			SELECTORS = "selectors",
			INPUTS = "inputs",
			INPUT_NODE_STATE = "input_node_state",
			STREAMS = "streams",
			REMOVE_CONFIGURATION = "del_config";

		JsonSerializerSettings _jsonSerializerSettings;


		public VideoErsModule(IErsClient client, ISettingsProvider settingsProvider)
			: base(client, settingsProvider) {
			_jsonSerializerSettings = new JsonSerializerSettings();
		}


		public async Task<ICollection<VideoConfigurationDescription>> GetAllConfigurations() {
			return await Get<ICollection<VideoConfigurationDescription>>(ALL_CONFIGURATIONS);
		}


		public async Task<VideoConfiguration> GetCurrentConfiguration() {
			return await Get<VideoConfiguration>(CURRENT_CONFIGURATION);
		}


		public async Task<VideoConfiguration> SetCurrentConfiguration(VideoConfiguration data) {
			return await Set<VideoConfiguration>(CURRENT_CONFIGURATION, data, _jsonSerializerSettings);
		}


		/// <summary>
		/// The id goes to Get as an extra argument, and no serializer settings are passed.
		/// </summary>
		public async Task<VideoConfiguration> GetConfiguration(int id) {
			return await Get<VideoConfiguration>(CONFIGURATION, id);
		}


		/// <summary>
		/// Sends the delete and reads back the configuration descriptions under the "configs" name,
		/// so the caller gets the remaining set.
		/// </summary>
		public async Task<ICollection<VideoConfigurationDescription>> RemoveConfiguration(int id) {
			return await Request<ICollection<VideoConfigurationDescription>>(REMOVE_CONFIGURATION, ALL_CONFIGURATIONS, id, _jsonSerializerSettings);
		}


		/// <summary>
		/// Same pattern as RemoveConfiguration, but it sends the whole configuration instead of an
		/// id.
		/// </summary>
		public async Task<ICollection<VideoConfigurationDescription>> SaveConfiguration(VideoConfiguration data) {
			return await Request<ICollection<VideoConfigurationDescription>>(SAVE_CONFIGURATION, ALL_CONFIGURATIONS, data, _jsonSerializerSettings);
		}

		public async Task<ICollection<VideoSelector>> GetSelectors() {
			return await Get<ICollection<VideoSelector>>(SELECTORS);
		}


		public async Task<ICollection<VideoInput>> GetInputs() {
			return await Get<ICollection<VideoInput>>(INPUTS);
		}


		public void SetInputNodeState(VideoInputNodeState state) {
			// Uses a literal request name that is not among the constants, and passes no
			// serializer settings. Nothing is awaited or returned.
			Execute("set_input_node_state", state);
		}

		public async Task<ICollection<VideoStream>> GetStreams() {
			return await Get<ICollection<VideoStream>>(STREAMS);
		}

	}
}
