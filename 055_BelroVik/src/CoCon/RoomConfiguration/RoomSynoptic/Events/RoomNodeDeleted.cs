/*
 * An empty class with no data; only its type carries meaning.
 */
namespace CoCon.RoomConfiguration.RoomSynoptic.Events
{

    public class RoomNodeDeleted
    {
    }
}
