/*
 * Display state of one vote selector: its index, whether it is enabled, its LED blink mode and its
 * LED colour, which defaults to white.
 */
using ServerShared;

namespace SolnoRia.Processor.VotingProcessor.Model
{
	public class VoteSelectorStatus
	{
		public int Index { get; set; }
		public bool IsEnabled { get; set; }		
		public LedBlink LedBlink { get; set; }
		public LedColor LedColor { get; set; }

		public VoteSelectorStatus(int index, bool isEnabled, LedBlink ledBlink, LedColor ledColor = LedColor.White)
		{
			Index = index;
			IsEnabled = isEnabled;			
			LedBlink = ledBlink;
			LedColor = ledColor;
		}
	}
}
