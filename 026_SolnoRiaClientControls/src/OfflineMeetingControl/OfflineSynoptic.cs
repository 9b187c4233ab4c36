using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace SolnoRia.ClientControls.OfflineMeetingControl
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>The seats of a meeting prepared without the server: a list of them, several can be chosen.</summary>
    public class OfflineSynoptic : ListBox
    {
        public OfflineSynoptic()
        {
            SelectionMode = SelectionMode.Extended;
        }

        public new List<Seat> SelectedItems => base.SelectedItems.OfType<Seat>().ToList();
    }
}
