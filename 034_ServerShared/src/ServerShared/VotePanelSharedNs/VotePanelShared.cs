/*
 * Shapes for vote panel updates. The per-unit records keyed by uid carry the enabled buttons, or
 * lists of LED colors and blink modes. The UnitId forms carry the same data together with an
 * integer Mask.
 */
using System;
using System.Collections.Generic;

namespace ServerShared.VotePanelSharedNs
{
    public class VoteButtonStatus
    {
        public Int32 uid { get; set; }

        public VoteEnabledSelector EnabledButtons { get; set; }
    }

    public class VoteButtons
    {
        public Int32 UnitId { get; set; }
        public Int32 Mask { get; set; }
        public VoteEnabledSelector EnabledButtons { get; set; }
    }
    public class VoteLedStatus
    {
        public Int32 uid { get; set; }

        /// <summary>
        /// The color and blink lists are kept separately, and nothing here checks that their
        /// lengths match.
        /// </summary>
        public List<LedColor> LedsColor { get; set; }

        public List<LedBlink> LedsBlink { get; set; }
    }
    public class VoteLeds
    {
        public Int32 UnitId { get; set; }
        public Int32 Mask { get; set; }

        public List<LedColor> LedColors { get; set; }

        public List<LedBlink> LedBlinks { get; set; }
    }
}
