/*
 * Pairs an entry name with an integer level value.
 */
namespace CoCon.AudioRouting.Data
{
    public class AudioEntryLevel
    {
        public string Entry { get; set; }

        public int Level { get; set; }
    }
}
