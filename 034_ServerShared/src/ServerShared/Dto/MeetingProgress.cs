/*
 * Meeting progress steps; only one is defined, with value zero.
 */
namespace ServerShared.Dto {
	public enum MeetingProgress {
		SendingNameplateToCenterUnit = 0,
	}
}
