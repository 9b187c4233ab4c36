/*
 * Groups a list of channel descriptions with the fauf flag and the fch integer.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData
{
    public class UnicosConferenceAudioChannel
    {
        public bool fauf { get; set; }
        public int fch { get; set; }
        public List<UnicosChannelDescription> chlist { get; set; }
    }
}
