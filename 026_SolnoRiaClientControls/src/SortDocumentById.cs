/*
 * Orders documents by ascending Id for ListCollectionView.CustomSort, which needs the non-generic
 * IComparer rather than a typed comparer.
 */
using System.Collections.Generic;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class SortDocumentById : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            // Equal Ids compare as equal.
            if ((x as Document).Id > (y as Document).Id) { return 1; }
            else if ((x as Document).Id < (y as Document).Id) { return -1; }
            else { return 0; }
        }
    }
}
