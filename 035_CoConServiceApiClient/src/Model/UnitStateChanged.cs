using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's UnitStateChanged (004_CoConRoomManagement).
    /// </summary>
    public class UnitStateChanged
    {
        public DateTime? TimeStamp { get; set; }

        public object Unit { get; set; }
    }
}
