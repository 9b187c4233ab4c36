using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SolnoRia.ClientFramework.Print.Pdf
{
	/// <summary>
	/// Contains links for a page in a PDF document that was searched.
	/// </summary>
	public class PdfPageLinks
	{
        /// <summary>
        /// Gets the list of links.
        /// </summary>
        public IList<PdfPageLink> Links { get; private set; }

		/// <summary>
		/// Initializes a new instance of the PdfPageLinks class.
		/// </summary>
		/// <param name="links">A list of the links on a document page.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="links"/> is <c>null</c>.</exception>
        public PdfPageLinks(IList<PdfPageLink> links)
        {
            // Rejected here so the error names "links" rather than the wrapper's own parameter.
            if (links == null)
            {
                throw new ArgumentNullException("links");
            }

            // The read-only wrapper shares the caller's list instead of copying it, so changes
            // made to that list appear in Links.
            Links = new ReadOnlyCollection<PdfPageLink>(links);
        }
    }
}
