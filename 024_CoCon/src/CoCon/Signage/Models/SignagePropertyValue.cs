/*
 * Stores one component property as a name and a string value. SubValues nest further values of the
 * same shape.
 */
using System.Collections.Generic;

namespace CoCon.Signage.Models
{
    public class SignagePropertyValue
    {
        public SignagePropertyValue()
        {
        }



        public string PropertyName { get; set; }
        public string Value { get; set; }

        public List<SignagePropertyValue> SubValues { get; set; }
    }
}
