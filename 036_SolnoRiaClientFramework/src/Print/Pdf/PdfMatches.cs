using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SolnoRia.ClientFramework.Print.Pdf
{
    /// <summary>
    /// Contains matches for a word or phrase that was searched.
    /// </summary>
    public class PdfMatches
    {
        /// <summary>
        /// Gets the first page included in the search.
        /// </summary>
        public int StartPage { get; private set; }

        /// <summary>
        /// Gets the last page included in the search.
        /// </summary>
        public int EndPage { get; private set; }

        /// <summary>
        /// Gets the list of found matches.
        /// </summary>
        public IList<PdfMatch> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the PdfMatches class.
        /// </summary>
        public PdfMatches(int startPage, int endPage, IList<PdfMatch> matches)
        {
            // Checked here so the exception names "matches"; ReadOnlyCollection would otherwise
            // reject null under its own parameter name.
            if (matches == null)
            {
                throw new ArgumentNullException("matches");
            }

            StartPage = startPage;
            EndPage = endPage;
            // Wraps the caller's list without copying it, so later changes to that list show
            // through Items, while Items itself cannot be changed.
            Items = new ReadOnlyCollection<PdfMatch>(matches);
        }
    }
}
