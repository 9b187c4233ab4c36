/*
 * Carries a header's new and old text with a routed event, so handlers can tell what an edit
 * changed. Both values are fixed when the object is built and can only be read.
 */
using System.Windows;

namespace CoCon.Client.Framework.Components {
    /// <summary>
    /// Event-Argumente für einen abgeschlossenen Header-Edit
    /// </summary>
    public class EditingFinishedEventArgs : RoutedEventArgs {
        private string _newHeader;

        private string _oldHeader;

        public string NewHeader {
            get { return _newHeader; }
        }

        public string OldHeader {
            get { return _oldHeader; }
        }

        public EditingFinishedEventArgs(RoutedEvent routedEvent, string newHeader, string oldHeader) : base(routedEvent) {
            _newHeader = newHeader;
            _oldHeader = oldHeader;
        }
    }
}
