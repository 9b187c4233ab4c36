/*
 * Text and background colors held as strings, sent by SetColors and read back under Colors.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenColors
	{
		[DataMember] public string Text { get; set; }
		[DataMember] public string Background { get; set; }
	}
}
