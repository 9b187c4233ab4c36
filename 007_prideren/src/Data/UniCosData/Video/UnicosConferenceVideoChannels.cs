/*
 * Holds the video channel descriptions, and the list starts empty so callers can add to it without
 * a null check.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData.Video
{
    public class UnicosConferenceVideoChannels
    {
        public List<UnicosConferenceVideoChannelDescription> chlist { get; set; }

        public UnicosConferenceVideoChannels()
        {
            chlist = new List<UnicosConferenceVideoChannelDescription>();
        }
        /// <summary>
        /// Returns the index of the first entry whose sysch equals groupId, or -1 when none
        /// matches.
        /// </summary>
        public int GetIndexByGroupId(int groupId)
        {
            return chlist.FindIndex(o => o.sysch == groupId);
        }
    }
}
