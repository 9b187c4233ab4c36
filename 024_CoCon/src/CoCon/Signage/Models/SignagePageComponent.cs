/*
 * Places a named component on a page grid at a row and column, with spans, and holds the
 * component's property values.
 */
using System.Collections.Generic;

namespace CoCon.Signage.Models
{
    public class SignagePageComponent
    {
        public SignagePageComponent()
        {
        }
        
        public string ComponentName { get; set; }

        public int Row { get; set; }

        public int RowSpan { get; set; }

        public int Column { get; set; }

        public int ColumnSpan { get; set; }

        /// <summary>
        /// The update steps add entries to this list when an expected property name is absent.
        /// </summary>
        public List<SignagePropertyValue> PropertyValues { get; set; }
    }
}
