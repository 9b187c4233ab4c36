using System.Runtime.Serialization;

namespace CoCon.StandbyScreen.Data
{
	[DataContract]
	public class StandbyScreenLogos
	{
		/// <summary>
		/// These members are private, so callers can deserialize them but cannot read them from
		/// outside the class.
		/// </summary>
		[DataMember] private StandbyScreenLogo Confidea { get; set; }
		[DataMember] private StandbyScreenLogo Unicos7inch { get; set; }
		[DataMember] private StandbyScreenLogo Unicos10inch { get; set; }
		[DataMember] private StandbyScreenLogo Unibox { get; set; }
	}
}
