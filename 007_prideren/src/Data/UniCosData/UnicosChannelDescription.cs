/*
 * Describes one channel entry in UnicosConferenceAudioChannel.chlist: integer settings, mute and
 * rec flags, and two description strings.
 */
namespace prideren.src.Data.UniCosData
{
    public class UnicosChannelDescription
    {
        public int sysch { get; set; }
        public bool mute { get; set; }
        public int qual { get; set; }
        public int hops { get; set; }
        public int occ { get; set; }
        public int lst { get; set; }
        public bool rec { get; set; }
        public int chset { get; set; }
        public string desc { get; set; }
        public string iddesc { get; set; }
    }
}
