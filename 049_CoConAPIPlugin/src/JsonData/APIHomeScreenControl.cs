/*
 * A screen-control options subtype that adds nothing to its base class.
 */
namespace CoConAPIPlugin.JsonData
{
    public class APIHomeScreenControl : APIScreenControlOptions
    {
        public APIHomeScreenControl()
        {

        }
    }
}
