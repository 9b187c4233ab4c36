/*
 * Holds sensitivity offsets for one seat id, as an integer array.
 */
namespace CoCon.AudioRouting.Data
{
    public class AudioInputSensitivityOffset
    {
        public int Seat_id { get; set; }

        public int[] Sensoff { get; set; }
    }
}
