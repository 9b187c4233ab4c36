/*
 * Lays out its children side by side in one row, each given the full height and an equal share of
 * the width that is still left.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.ClientControls
{
    public class ElasticWrapPanel : Panel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this.Children.Count > 0)
            {
                int currentX = 0;
                for (int i = 0; i < this.Children.Count; i++)
                {
                    // Integer division of the remaining width by the number of remaining children
                    // spreads the rounding leftover onto later children. For example, width 100
                    // with 3 children gives 33, 33 and 34.
                    int singleWidth = ((int)finalSize.Width - currentX) / (this.Children.Count - i);
                    this.Children[i].Arrange(new Rect(currentX, 0, singleWidth, finalSize.Height));
                    currentX += singleWidth;
                }
            }
            return base.ArrangeOverride(finalSize);
        }
    }
}
