// Stand-in for the pdf.js browser control: WPF's web browser showing Url (the pdf.js viewer the tool serves);
// page and scale are asked for through the viewer's address (#page=, #zoom=). The viewer's own page, scale and
// scroll changes are not reported back: no script bridge is at hand.
using System;
using System.Windows;
using System.Windows.Controls;

namespace WpfWebKitPdfjs
{
    public class CoConWebBrowser : Decorator
    {
        private readonly WebBrowser _browser = new WebBrowser();
        private string _url;
        private int _page = 1;

        public CoConWebBrowser()
        {
            Child = _browser;
            _browser.LoadCompleted += (s, e) => BrowserLoadCompleted?.Invoke(this, new RoutedEventArgs());
        }

        public event Action<int> PdfPageChanged;

        public event Action<string> PdfScaleChanged;

        public event Action<double> PdfScrollTopChanged;

        public event RoutedEventHandler BrowserLoadCompleted;

        public string PdfScale { get; private set; } = "auto";

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                _page = 1;
                Show();
            }
        }

        public void GoToPage(int page)
        {
            _page = page;
            Show();
        }

        public void ChangeScale(string scale)
        {
            PdfScale = scale;
            Show();
        }

        private void Show()
        {
            if (!string.IsNullOrEmpty(_url))
                _browser.Navigate(new Uri(_url + "#page=" + _page + "&zoom=" + PdfScale));
        }
    }
}
