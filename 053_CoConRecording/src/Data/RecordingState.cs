/*
 * Plain holder for a recording state kept as a string.
 */
namespace CoCon.Recording.Data
{
    public class RecordingState
    {
        public string State { get; set; }
    }
}
