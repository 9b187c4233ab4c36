/*
 * Delegate attendance status, implicitly numbered Present 0, Excused 1, Absent 2.
 */
namespace ServerShared.UniCosPlugin
{
	public enum UnicosDelegateStatus
	{
		Present,

		Excused,

		Absent
	}
}
