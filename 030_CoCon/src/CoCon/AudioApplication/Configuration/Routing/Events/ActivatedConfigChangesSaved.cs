/*
 * Empty class with no members, so only its type carries meaning.
 */
namespace CoCon.AudioApplication.Configuration.Routing.Events
{
    public class ActivatedConfigChangesSaved
    {
    }
}
