/*
 * Holds a layout's name, type, target orientation, pages, page transitions, default page id and
 * predefined flag. It has the same fields as SignageLayoutDetails except for an Id.
 */
using System.Collections.Generic;

namespace CoCon.Signage.Models
{
    public class SignageLayoutData
    {
        public SignageLayoutData()
        {
        }



        public string Name { get; set; }

        public SignageLayoutType Type { get; set; }

        public ScreenOrientation TargetScreenOrientation { get; set; }

        public List<SignagePage> Pages { get; set; }

        public string DefaultPageId { get; set; }

        public bool IsPredefined { get; set; }

        public List<SignagePageTransition> PageTransitions { get; set; }
    }
}
