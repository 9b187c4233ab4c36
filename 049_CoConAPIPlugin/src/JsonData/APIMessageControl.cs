/*
 * A screen-control options subtype with no members beyond its base class.
 */
namespace CoConAPIPlugin.JsonData
{
    public class APIMessageControl : APIScreenControlOptions
    {
        public APIMessageControl()
        {
        }
    }
}
