/*
 * Frames one printed page with a date, title and page label held as dependency properties, plus a
 * content element placed inside its layout. The constructor stamps the date and makes the page its
 * own data context, so callers only set Title and Page and add content.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace PrintRequestListPlugin
{
    /// <summary>
    /// Interaction logic for BasePage.xaml
    /// </summary>
    public partial class BasePage
    {
        public static readonly DependencyProperty DateProperty =
            DependencyProperty.Register(
                "Date",
                typeof(string),
                typeof(BasePage));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(
                "Title",
                typeof(string),
                typeof(BasePage));

        public static readonly DependencyProperty PageProperty =
            DependencyProperty.Register(
                "Page",
                typeof(string),
                typeof(BasePage));

        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register(
                "Content",
                typeof(Canvas),
                typeof(BasePage));

        public BasePage()
        {
            // Formatted with the current culture's full date-time pattern when the page is built,
            // before InitializeComponent.
            Date = DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
            InitializeComponent();
            DataContext = this;
        }

        public string Date
        {
            get { return (string)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Page
        {
            get { return (string)GetValue(PageProperty); }
            set { SetValue(PageProperty, value); }
        }

        /// <summary>
        /// new hides the inherited Content member; access through the base type reaches that member
        /// instead.
        /// </summary>
        public new Canvas Content
        {
            get { return (Canvas)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Adds to the XAML element named content, not to the Content property.
        /// </summary>
        public void addcontent(FrameworkElement element)
        {
            content.Children.Add(element);
        }

        public void settitle(string title)
        {
            Title = title;
        }
    }
}
