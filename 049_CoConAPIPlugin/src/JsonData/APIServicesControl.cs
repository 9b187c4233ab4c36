/*
 * A services screen-control options subtype that adds nothing to its base.
 */
namespace CoConAPIPlugin.JsonData
{
    public class APIServicesControl : APIScreenControlOptions
    {
        public APIServicesControl()
        {
        }
    }
}
