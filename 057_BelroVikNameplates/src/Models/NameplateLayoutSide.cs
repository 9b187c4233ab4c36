using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BelroVik.Nameplates.Models
{
    /// <summary>
    /// Contains details about a nameplate layout.
    /// </summary>
    public class NameplateLayoutSide
    {
        /// <summary>
        /// Only items of type <see cref="NameplateLayoutType.Room"/> and <see cref="NameplateLayoutType.Meeting"/> can populate this field.
        /// If this field is defined, the layout definition will be ignored and the defintion of the template will be used instead.
        /// </summary>
        public string TemplateLayoutId { get; set; }

        /// <summary>
        /// Rows, Columns and ContentBlocks are all marked required, so validation rejects a side
        /// where any list is null.
        /// </summary>
        [Required]
        public List<NameplateLayoutRow> Rows { get; set; }

        [Required]
        public List<NameplateLayoutColumn> Columns { get; set; }

        /// <summary>
        /// Content blocks are placed on the grid formed by Rows and Columns.
        /// </summary>
        [Required]
        public List<NameplateLayoutContentBlock> ContentBlocks { get; set; }
    }
}
