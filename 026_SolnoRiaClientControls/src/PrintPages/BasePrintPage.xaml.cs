using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.ClientControls.PrintPages
{
    /// <summary>
    /// One A4 page (794 x 1123 at 96 dpi) of a printout: the meeting title on top, the page's
    /// content, and its number ("2/5") at the bottom.
    /// </summary>
    public partial class BasePrintPage : UserControl
    {
        public static readonly DependencyProperty PageProperty =
            DependencyProperty.Register("Page", typeof(string), typeof(BasePrintPage), new PropertyMetadata(string.Empty));

        public BasePrintPage()
        {
            InitializeComponent();
        }

        public string Page
        {
            get { return (string)GetValue(PageProperty); }
            set { SetValue(PageProperty, value); }
        }

        public void settitle(string title) => TitleText.Text = title;

        public void addcontent(UIElement content) => ContentArea.Content = content;
    }
}
