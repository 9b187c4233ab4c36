/*
 * A per-room signage record keyed in LiteDB by RoomId, holding the room's state, a shared document
 * and a default language.
 */
using LiteDB;

namespace CoCon.Signage.Models
{
    public class SignageRoom
    {
        public SignageRoom()
        {
        }

        [BsonId] public string RoomId { get; set; }
        public SignageState State { get; set; }

        public SignageSharedDocument SharedDocument { get; set; }

        public string DefaultLanguage { get; set; }
    }
}
