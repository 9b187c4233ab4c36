/*
 * Empty class with no members, so only its type can carry meaning.
 */
namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup.Events
{
    public class ActivatedConfigChangesConfirmed
    {
    }
}
