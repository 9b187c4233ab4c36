/*
 * Payload for set_logo. Type names the LogoTypes target, Logo holds the logo as a string, and
 * Scale, HAlign and VAlign control its placement.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenLogoData
	{
		[DataMember] public LogoTypes Type { get; set; }
		[DataMember] public string Logo { get; set; }
		[DataMember] public bool Scale { get; set; }
		[DataMember] public HorizontalAlignment HAlign { get; set; }
		[DataMember] public VerticalAlignment VAlign { get; set; }
	}
}
