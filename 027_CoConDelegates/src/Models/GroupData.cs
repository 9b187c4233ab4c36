/*
 * Carries the name and color used to create or change a group.
 */
namespace CoCon.Delegates.Models
{
    public class GroupData
    {
        public string Name { get; set; }
        public string Color { get; set; }
    }
}
