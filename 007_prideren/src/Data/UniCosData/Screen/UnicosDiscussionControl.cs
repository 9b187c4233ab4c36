/*
 * Discussion variant of the screen control options, carrying two integer video settings.
 */
namespace prideren.src.Data.UniCosData.Screen
{
    public class UnicosDiscussionControl: UnicosScreenControlOptions
    {
        public int video { get; set; }
        public int videoStream { get; set; }
    }
}
