/*
 * Single flag sent with set_show_during_meeting and returned under Show_During_Meeting.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenShowDuringMeeting
	{
		[DataMember] public bool Enable { get; set; }
	}
}
