/*
 * Group summary giving the id as text, the name, the colour and the member count.
 */
namespace CoCon.Delegates.V2.Models
{
    public class GroupInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public int NumberOfDelegates { get; set; }
    }
}
