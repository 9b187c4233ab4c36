/*
 * A stored layout record with an Id. The update steps load the records whose Type is Custom, edit
 * the components inside Pages, and write each record back.
 */
using System.Collections.Generic;

namespace CoCon.Signage.Models
{
    public class SignageLayoutDetails
    {
        public SignageLayoutDetails()
        {
        }

        public string Id { get; set; }
        public string Name { get; set; }

        public SignageLayoutType Type { get; set; }

        public ScreenOrientation TargetScreenOrientation { get; set; }

        public List<SignagePage> Pages { get; set; }
        public bool IsPredefined { get; set; }

        public string DefaultPageId { get; set; }

        public List<SignagePageTransition> PageTransitions { get; set; }
    }
}
