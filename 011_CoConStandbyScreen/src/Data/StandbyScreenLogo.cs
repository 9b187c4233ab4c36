/*
 * One logo entry as read back inside StandbyScreenLogos. It has the fields of
 * StandbyScreenLogoData under the names H_Align and V_Align, and has no Type.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenLogo
	{
		[DataMember] public string Data { get; set; }
		[DataMember] public bool Scale { get; set; }
		[DataMember] public HorizontalAlignment H_Align { get; set; }
		[DataMember] public VerticalAlignment V_Align { get; set; }
	}
}
