using System.Collections.Generic;

namespace SolnoRia.ClientFramework.Print.Models
{
    /// <summary>
    /// RowModel aimed to combine cellModels into a row
    /// </summary>
    public class RowModel
    {
        /// <summary>
        /// ctor for normal table
        /// </summary>
        /// <param name="availableWidth">column width to manage</param>
        /// <param name="leftMargin">margin between column. as a rule, first column in CellModel should smaller to be indented.</param>
        /// <param name="cells">
        /// string (Title) for each column. cells can have a length not to know their width 
        /// before drawing a table. that is the reason why XGraphics.MeasureString() is called in the 
        /// service layer to put its width.
        /// </param>
        public RowModel(double availableWidth, double leftMargin, params CellModel[] cells) : this(availableWidth, leftMargin, null, cells)
        {

        }

        /// <summary>
        /// ctor for wgt, precint Status PDF
        /// </summary>
        /// <param name="availableWidth">column width to manage</param>
        /// <param name="leftMargin">margin between column. as a rule, first column in CellModel should smaller to be indented.</param>
        /// <param name="firstColumnWidth"> first Column width ratio</param>
        /// <param name="cells">
        /// string (Title) for each column. cells can have a length not to know their width 
        /// before drawing a table. that is the reason why XGraphics.MeasureString() is called in the 
        /// service layer to put its width.
        /// </param>
        public RowModel(double availableWidth, double leftMargin, double? firstColumnWidth = null, params CellModel[] cells)
        {
            double firstColumnsWidth, othersWidth;
            // Without a first-column width, all columns share availableWidth equally. Example: 500
            // points over 4 cells gives each cell 125.
            if (firstColumnWidth == null)
            {
                firstColumnsWidth = availableWidth / cells.Length;
                othersWidth = firstColumnsWidth;
            }
            else
            {
                firstColumnsWidth = firstColumnWidth.Value;
                // Otherwise the first column takes the given width and the other columns split
                // what remains. Example: 500 points with a first width of 200 and 4 cells gives
                // each of the other three 100.
                othersWidth = (availableWidth - firstColumnsWidth) / (cells.Length - 1);
            }


            for (int i = 0; i < cells.Length; i++)
            {
                if (i == 0)
                {
                    cells[i].X = leftMargin;
                    cells[i].AvailableWidth = firstColumnsWidth;
                }
                else
                {
                    // Columns sit side by side starting at leftMargin, which is added once, not
                    // between columns. Example: leftMargin 40, first 200 and others 100 put cells
                    // 1 to 3 at 240, 340 and 440.
                    cells[i].X = leftMargin + firstColumnsWidth + (othersWidth * (i - 1));
                    cells[i].AvailableWidth = othersWidth;
                }
                // The CellModel objects passed in are changed in place and then added, not copied.
                Cells.Add(cells[i]);
            }
        }

        /// <summary>
        /// getter. content for each column in a table. access restriction is private.
        /// </summary>
        public List<CellModel> Cells { get; private set; } = new List<CellModel>();

        /// <summary>
        /// ctor for Signature table
        /// </summary>
        public RowModel(params CellModel[] cells)
        {
            // X and AvailableWidth are kept as the cells already have them.
            for (int i = 0; i < cells.Length; i++)
            {
                Cells.Add(cells[i]);
            }
        }
    }
}
