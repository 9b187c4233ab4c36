/*
 * Date and time display flags, sent with set_dattim and read back as Dattim.
 */
using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenDateTime
	{
		[DataMember] public bool Date { get; set; }
		[DataMember] public bool Time { get; set; }
	}
}
