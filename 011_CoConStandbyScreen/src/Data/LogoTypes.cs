/*
 * Device types that a logo can be meant for. StringEnumConverter makes the JSON carry the member
 * name, such as unicos7inch, rather than its integer value.
 */
using System.Runtime.Serialization;
using JsonConverter = Newtonsoft.Json.JsonConverterAttribute;
using StringEnumConverter = Newtonsoft.Json.Converters.StringEnumConverter;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum LogoTypes
	{
		[EnumMember]
		confidea,
		[EnumMember]
		unicos7inch,
		[EnumMember]
		unicos10inch,
		[EnumMember]
		unibox
	}
}
