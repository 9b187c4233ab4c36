/*
 * Reads and writes one video configuration, named by its numeric route id, through the video
 * module, and blocks on each of the module's tasks before it returns.
 */
using System.Web.Http;
using AutoMapper;
using CoCon.Framework.Extensions;
using CoCon.Video.Models;

namespace CoCon.Video
{
    /// <summary>
    /// The configurations themselves are kept by the central unit's video module.
    /// </summary>
    public partial class VideoConfigurationsController
	{
		private readonly VideoErsModule _module;

		public VideoConfigurationsController(VideoErsModule module)
		{
			_module = module;
		}

		[HttpGet]
		[Route("{id}")]
		public VideoConfigurationDetails GetVideoConfiguration(string room, string id)
		{
			var inputs = _module.GetInputs().GetAwaiter().GetResult();
			var selectors = _module.GetSelectors().GetAwaiter().GetResult();
			// The inputs and selectors go in as mapping items, which the group maps use to look up
			// each seat's type.
			return Mapper.Map<VideoConfigurationDetails>(_module.GetConfiguration(int.Parse(id)).GetAwaiter().GetResult(),
				o => { o.Items["inputs"] = inputs; o.Items["selectors"] = selectors; });
		}

		[HttpPut]
		[Route("{id}")]
		public void UpdateVideoConfiguration(string room, string id, [FromBody] VideoConfigurationData data)
		{
			var configuration = data.Translate<Data.VideoConfiguration>();
			// The id always comes from the route and overwrites whatever the translated body held;
			// an id that is not a number makes int.Parse throw.
			configuration.id = int.Parse(id);
			_module.SaveConfiguration(configuration).GetAwaiter().GetResult();
		}
	}
}
