/*
 * Equality comparer that counts two put view models as equal when their TypeName strings match.
 * Two nulls are equal, and a null never equals a non-null. GetHashCode returns 0 for a null object
 * or a null TypeName, which keeps it consistent with Equals.
 */
using CoCon.Client.Framework.Services.AudioRouting;
using System.Collections.Generic;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    public class AudioPutViewModelTypeNameComparer<TPutViewModel, TPut> : IEqualityComparer<TPutViewModel> where TPutViewModel : AudioPutViewModel<TPut>
    {
        public bool Equals(TPutViewModel x, TPutViewModel y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return false;
            }
            // String == is ordinal and case-sensitive, so "Dante" and "dante" are different here.
            return x.TypeName == y.TypeName;
        }

        public int GetHashCode(TPutViewModel obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return 0;
            }
            if (obj.TypeName != null)
            {
                return obj.TypeName.GetHashCode();
            }
            return 0;
        }
    }
}
