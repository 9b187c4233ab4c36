namespace BelroVik.Nameplates.Models
{
    /// <summary>
    /// One cell of a sign side: its place on the grid of Rows and Columns, and either an image
    /// (a resource id in the file storage) or a text.
    /// </summary>
    public class NameplateLayoutContentBlock
    {
        public int Row { get; set; }

        public int Column { get; set; }

        public int RowSpan { get; set; }

        public int ColumnSpan { get; set; }

        public HorizontalContentAlignment HorizontalContentAlignment { get; set; }

        public bool IsColorInverted { get; set; }

        public string ImageResourceId { get; set; }

        public NameplateLayoutContentText Text { get; set; }
    }
}
