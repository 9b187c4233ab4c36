/*
 * Recognises requests by their Method, not their Model. Any path whose segment after the Model is
 * "SetSeatPriority", ignoring case, matches whatever Model precedes it.
 */
using System;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    /// <summary>
    /// Filter 貼給 legacy 直接轉交得貼件。
    /// </summary>
    public class RoomSetSeatPriorityFilter: IRouterFilter
    {
        private const string MODEL_NAME = "SetSeatPriority";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return MODEL_NAME.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
