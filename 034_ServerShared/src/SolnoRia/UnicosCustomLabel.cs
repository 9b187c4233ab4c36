/*
 * A plain record for a custom label with text, colors, visibility and LabelId. The full
 * constructor stores its bid argument as LabelId.
 */
namespace SolnoRia
{
    public class UnicosCustomLabel
    {
        public string Text { get; set; }

        public string FgColor { get; set; }

        public string BgColor { get; set; }

        public bool Visible { get; set; }

        public int LabelId { get; set; }

        public UnicosCustomLabel()
        {
            
        }

        public UnicosCustomLabel(int bid, string text, string fgColor, string bgColor, bool visible)
        {
            Text = text;
            FgColor = fgColor;
            BgColor = bgColor;
            Visible = visible;
            LabelId = bid;
        }
    }

}
