/*
 * One page of a layout: a grid sized by row heights and column widths, with components placed on
 * it. It also holds the background colour, the background image resource and the grid-line
 * setting.
 */
using System.Collections.Generic;

namespace CoCon.Signage.Models
{
    public class SignagePage
    {
        public SignagePage()
        {
        }

        public string Id { get; set; }

        public string TemplateLayoutId { get; set; }
        public List<SignagePageRow> Rows { get; set; }

        public List<SignagePageColumn> Columns { get; set; }

        /// <summary>
        /// The update steps walk this list and match ComponentName case-insensitively.
        /// </summary>
        public List<SignagePageComponent> Components { get; set; }

        public string BackgroundColor { get; set; }

        public bool ShowGridLines { get; set; }

        public string BackgroundImageResourceId { get; set; }
    }
}
