/*
 * Vertical placement choices, which StringEnumConverter serializes as the names top, center or
 * bottom.
 */
using System.Runtime.Serialization;
using JsonConverter = Newtonsoft.Json.JsonConverterAttribute;
using StringEnumConverter = Newtonsoft.Json.Converters.StringEnumConverter;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum VerticalAlignment
	{
		[EnumMember]
		top,
		[EnumMember]
		center,
		[EnumMember]
		bottom
	}
}
