/*
 * Data types for the video configuration that the ERS module reads and writes. A configuration
 * holds input groups, streams and selector groups, and these refer to inputs, selectors and groups
 * by integer id rather than holding the objects. The lowercase property names become the JSON keys
 * unchanged under default Newtonsoft settings.
 */
using System.Collections.Generic;

namespace CoCon.Video.Data
{
	public class VideoConfiguration
	{
		public int id { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public ICollection<VideoInputGroup> inputGroups { get; set; }
		public ICollection<VideoStream> videoStreams { get; set; }
		public ICollection<VideoSelectorGroup> selectorGroups { get; set; }
	}

	/// <summary>
	/// A short form of VideoConfiguration with no collections. VideoErsModule returns lists of
	/// these for the list, save and remove calls.
	/// </summary>
	public class VideoConfigurationDescription
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
	}

	public class VideoInput
	{
		public int id { get; set; }
		public VideoInputType type { get; set; }
	}

	public class VideoInputGroup
	{
		public int id { get; set; }
		public string name { get; set; }
		/// <summary>
		/// Members are plain ints, so a group holds numbers here, not VideoInput objects.
		/// </summary>
		public int[] inputs { get; set; }
		public int backupInput { get; set; }
		public string type { get; set; }
	}

	public class VideoSelector
	{
		public int id { get; set; }
		public VideoSelectorType type { get; set; }
	}

	public class VideoSelectorGroup
	{
		public int id { get; set; }
		public string name { get; set; }
		public int[] selectors { get; set; }
	}

	public class VideoStream
	{
		public int id { get; set; }
		public string name { get; set; }
		public bool isEnabled { get; set; }
		public int inputGroup { get; set; }
		/// <summary>
		/// A stream names one input group and any number of selector groups, each by int id.
		/// </summary>
		public int[] selectorGroups { get; set; }
	}

	public enum VideoInputType
	{
		webcam,
		input_box, //Konferenzeingang 9x9
		sdi,
		/// <summary>
		/// With a serializer that honours EnumMember, unknown is written and read as this bracketed
		/// text instead of its name.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "[Unknown VideoInputType]")]
		unknown
	}

	public enum VideoSelectorType
	{
		id, //Dolmetscher oder Zuhörer
		mmu, //Multimedia Unit
		delu, //Zuhörer auf Simanage sowie auf Multimedia Unit
		output_box, //Konferenzausgang 9x9
		sdi,
		[System.Runtime.Serialization.EnumMember(Value = "[Unknown VideoSelectorType]")]
		unknown
	}

}
