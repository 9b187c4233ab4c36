/*
 * Group number, stream number and on/off flag, sent unchanged by SetInputNodeState.
 */
namespace CoCon.Video.Data
{
	public class VideoInputNodeState
	{
		public int group { get; set; }
		public int stream { get; set; }
		public bool state { get; set; }
	}
}
