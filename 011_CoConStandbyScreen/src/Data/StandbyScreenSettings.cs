/*
 * Result of the all_settings query, with one object per setting group. Each group matches what a
 * set_ call sends, except that logos come back per device type and video comes back as
 * StandbyScreenVideoSetting.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenSettings
	{
		[DataMember] public StandbyScreenColors Colors { get; set; }
		[DataMember] public StandbyScreenVideoSetting Video { get; set; }
		[DataMember] public StandbyScreenDateTime Dattim { get; set; }
		[DataMember] public StandbyScreenLogos Logos { get; set; }
		[DataMember] public StandbyScreenShowDuringMeeting Show_During_Meeting { get; set; }
	}
}
