namespace CoCon.Delegates.V1.Models
{
    /// <summary>
    /// Represents simple information about group.
    /// </summary>
    public class GroupInfo
    {
        /// <summary>
        /// Gets or sets group id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets group's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets group's color (HEX format).
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets number of delegates assigned to group.
        /// </summary>
        public int NumberOfDelegates { get; set; }
    }
}
