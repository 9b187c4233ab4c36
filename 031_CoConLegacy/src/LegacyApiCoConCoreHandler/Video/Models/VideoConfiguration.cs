/*
 * Converts a video configuration from the CoCon.Video.Data model into the legacy API shape that
 * the handlers serialize to JSON.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video.Models
{
	using System.Collections.Generic;
	using System.Linq;

	public class VideoConfiguration
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public ICollection<VideoStream> Streams { get; set; }

		public ICollection<VideoInputGroup> InputGroups { get; set; }

		public ICollection<VideoOutputGroup> OutputGroups { get; set; }

		/// <summary>
		/// Renames fields while copying: isEnabled becomes IsAvailableForDelegates, selectorGroups
		/// becomes OutputGroups with selectors as OutputParts, and inputs become InputParts. ToList
		/// builds the lists at once, and a null data or null collection throws here.
		/// </summary>
		public static VideoConfiguration Translate(CoCon.Video.Data.VideoConfiguration data)
		{
			return new VideoConfiguration()
			{
				Id = data.id,
				Name = data.name,
				Description = data.description,
				Streams = data.videoStreams.Select(x => new VideoStream() { Id = x.id, Name = x.name, IsAvailableForDelegates = x.isEnabled, InputGroup = x.inputGroup, OutputGroups = x.selectorGroups }).ToList(),
				InputGroups = data.inputGroups.Select(x => new VideoInputGroup() { Id = x.id, Name = x.name, Type = x.type, InputParts = x.inputs }).ToList(),
				OutputGroups = data.selectorGroups.Select(x => new VideoOutputGroup() { Id = x.id, Name = x.name, OutputParts = x.selectors }).ToList()
			};
		}
	}
}
