using System.Collections.Generic;

namespace SolnoRia.ClientFramework.Print.Models
{
    /// <summary>
    /// model for drawing a pdf table.
    /// </summary>
    public class TableModel
    {
        /// <summary>
        /// Runs the two-argument constructor first; only this overload can set
        /// CanDrawHeaderBackground to true.
        /// </summary>
        public TableModel(RowModel header, ICollection<RowModel> rows, bool canDrawHeaderBackground)
            : this(header, rows)
        {
            CanDrawHeaderBackground = canDrawHeaderBackground;
        }
        
        /// <summary>
        /// ctor for table model.
        /// </summary>
        /// <param name="header">needs for managing column width.</param>
        /// <param name="rows">contents of each cell.</param>
        public TableModel(RowModel header, ICollection<RowModel> rows)
        {
            Header = header;
            // The collection is stored by reference, so rows added to it later also appear in
            // Rows.
            Rows = rows;
        }

        /// <summary>
        /// visibility is private. setter is used to initialize the column range.
        /// </summary>
        public RowModel Header { get; private set; }

        /// <summary>
        /// visibility is private. setter class is used to initialize the rows
        /// </summary>
        public ICollection<RowModel> Rows { get; private set; }

        /// <summary>
        /// flag to identify whether draws header background 
        /// </summary>
        public bool CanDrawHeaderBackground { get; private set; }
    }
}
