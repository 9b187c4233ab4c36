/*
 * A plain record for a custom button with text, foreground and background colors, visibility,
 * ButtonId and a list of enabled events.
 */
using System.Collections.Generic;

namespace SolnoRia
{
    public class UnicosCustomButton
    {
        public string Text { get; set; }

        public string FgColor { get; set; }

        public string BgColor { get; set; }

        public bool Visible { get; set; }

        public int ButtonId { get; set; }

        /// <summary>
        /// A public field rather than a property. Both constructors give it an empty list, so it is
        /// non-null unless reassigned.
        /// </summary>
        public List<ButtonEvent> EnabledEvents;

        public UnicosCustomButton()
        {
            EnabledEvents = new List<ButtonEvent>();
        }

        /// <summary>
        /// this() runs first, so EnabledEvents exists before the other values are set.
        /// </summary>
        public UnicosCustomButton(int bid, string text, string fgColor, string bgColor, bool visible) : this()
        {
            Text = text;
            FgColor = fgColor;
            BgColor = bgColor;
            Visible = visible;
            ButtonId = bid;
        }
    }

}
