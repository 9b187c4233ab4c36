namespace CoCon.Delegates.Models
{
    public class GroupInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A free string; no colour format is enforced here.
        /// </summary>
        public string Color { get; set; }
        public int NumberOfDelegates { get; set; }
    }
}
