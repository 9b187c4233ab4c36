/*
 * Two session states; Running is 0, so a default-initialised value reads Running.
 */
namespace CoCon.Signage.Models
{
	public enum ScreenSessionState
    {
        Running,
        Ended
    }
}
