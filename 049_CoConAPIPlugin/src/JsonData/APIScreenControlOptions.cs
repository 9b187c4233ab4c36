/*
 * Empty common base of the home, message, services and voting screen-control option types.
 */
namespace CoConAPIPlugin.JsonData
{
    public class APIScreenControlOptions
    {
        public APIScreenControlOptions()
        {

        }
    }
}
