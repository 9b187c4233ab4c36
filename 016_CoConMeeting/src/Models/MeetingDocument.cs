/*
 * Name of a meeting document and the id of the resource storing its file.
 */
using LiteDB;

namespace CoCon.Meeting.Models
{
    public class MeetingDocument
    {
        public string ResourceId { get; set; }
        public string Name { get; set; }
    }
}
