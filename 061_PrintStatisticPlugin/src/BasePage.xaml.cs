using System.Windows;
using System.Windows.Controls;

namespace PrintStatisticPlugin
{
    /// <summary>
    /// Interaction logic for BasePage.xaml
    /// </summary>
    public partial class BasePage : UserControl
    {
        /// <summary>
        /// The date property
        /// </summary>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(string), typeof(BasePage));

        /// <summary>
        /// The title property
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(BasePage));

        /// <summary>
        /// The page property
        /// </summary>
        public static readonly DependencyProperty PageProperty = DependencyProperty.Register("Page", typeof(string), typeof(BasePage));

        /// <summary>
        /// The content property
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(System.Windows.Controls.Canvas), typeof(BasePage));

        /// <summary>
        /// Initializes a new instance of the <see cref="BasePage"/> class.
        /// </summary>
        public BasePage()
        {
            this.InitializeComponent();
            // Setting the control as its own data context lets XAML bindings reach Date, Title,
            // Page and Content directly; a caller that replaces DataContext breaks those bindings.
            this.DataContext = this;
        }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>
        public string Date
        {
            get
            {
                // The cast yields null when Date was never set, since the property is registered
                // without a default value.
                return (string)this.GetValue(DateProperty);
            }

            set
            {
                this.SetValue(DateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get
            {
                return (string)this.GetValue(TitleProperty);
            }

            set
            {
                this.SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        /// <value>
        /// The page.
        /// </value>
        public string Page
        {
            get
            {
                return (string)this.GetValue(PageProperty);
            }

            set
            {
                this.SetValue(PageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>
        /// The content.
        /// </value>
        public System.Windows.Controls.Canvas Content
        {
            get
            {
                // This is a dependency property separate from the inherited UserControl content;
                // setting it does not place the canvas in the visual tree, only addcontent does
                // that.
                return (System.Windows.Controls.Canvas)this.GetValue(ContentProperty);
            }

            set
            {
                this.SetValue(ContentProperty, value);
            }
        }

        /// <summary>
        /// Addcontents the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        public void addcontent(FrameworkElement element)
        {
            // Elements are appended to the inner dock panel below the title, so each one docks in
            // the order it was added.
            this.content.Children.Add(element);
        }

        /// <summary>
        /// Settitles the specified title.
        /// </summary>
        /// <param name="title">The title.</param>
        public void settitle(string title)
        {
            // Writes the text block directly and does not update the Title dependency property, so
            // the two can differ.
            this.titleTextBlock.Text = title;
        }
    }
}
