/*
 * Auto gain reduction steps, Off through High, are numbered 0 to 3 in declaration order.
 */
namespace CoCon.AudioRouting.Models
{
	public enum AutoGainReduction
	{
		Off,
		Low,
		Medium,
		High
	}
}
