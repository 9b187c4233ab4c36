/*
 * Video part of the all_settings result, with the same Enable and Stream_id fields as
 * StandbyScreenVideo.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenVideoSetting
	{
		[DataMember] public bool Enable { get; set; }
		[DataMember] public int Stream_id { get; set; }
	}
}
