using System;

namespace SolnoRia.ClientFramework.ViewModel
{
    /// <summary>
    /// Used when a badge is inserted
    /// </summary>
    public class BadgeInsertedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BadgeInsertedEventArgs" /> class.
        /// </summary>
        /// <param name="unitId">The unit id.</param>
        /// <param name="badgeId">The badge id.</param>
        public BadgeInsertedEventArgs(int unitId, string badgeId)
        {
            // BadgeID is stored as given, so a null or empty badge id reaches the handlers as is.
            UnitID = unitId;
            BadgeID = badgeId;
        }
        
        /// <summary>
        /// Gets or sets the unit id.
        /// </summary>
        public int UnitID { get; set; }

        /// <summary>
        /// Gets or sets the badge id.
        /// </summary>
        public string BadgeID { get; set; }
    }
}
