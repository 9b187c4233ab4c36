/*
 * Video flag and stream number sent with set_video; it has the same fields as
 * StandbyScreenVideoSetting.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenVideo
	{
		[DataMember] public bool Enable { get; set; }
		[DataMember] public int Stream_id { get; set; }
	}
}
