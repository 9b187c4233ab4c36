using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenLogos
	{
		/// <summary>
		/// One logo per device type; 055 reads them back.
		/// </summary>
		[DataMember] public StandbyScreenLogo Confidea { get; set; }
		[DataMember] public StandbyScreenLogo Unicos7inch { get; set; }
		[DataMember] public StandbyScreenLogo Unicos10inch { get; set; }
		[DataMember] public StandbyScreenLogo Unibox { get; set; }
	}
}
