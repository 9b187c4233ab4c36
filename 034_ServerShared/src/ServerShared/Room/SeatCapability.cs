/*
 * Seat capabilities, numbered explicitly from AudioRouting at 0 to Voting at 7.
 */
namespace ServerShared.Room
{
	#region SEAT_CAPABILITY

	public enum SeatCapability
	{
		AudioRouting = 0,
		Discussion = 1,
		Video = 2,
		Interpretation = 3,
		Intercom = 4,
		Record = 5,
		Nameplate = 6,
		Voting = 7
	}

	#endregion SEAT_CAPABILITY
}
