/*
 * Describes one video channel by sysch, chset and desc; the only constructor needs all three
 * values, so there is no parameterless form.
 */
namespace prideren.src.Data.UniCosData.Video
{
    public class UnicosConferenceVideoChannelDescription
    {
        public int sysch { get; set; }
        public int chset { get; set; }
        public string desc { get; set; }

        public UnicosConferenceVideoChannelDescription(int systemCh, int chSet, string description)
        {
            sysch = systemCh;
            chset = chSet;
            desc = description;
        }
    }
}
