/*
 * Defines ten ready-made nameplate layouts as shared static objects. Each is a template with a
 * single front side laid out as a grid: the side lists row heights and column widths, then places
 * content blocks on that grid by zero-based Row and Column, stretched by RowSpan and ColumnSpan.
 * In every layout here the row heights add up to 100, the column widths add up to 100, and the
 * blocks cover each grid cell exactly once. Text blocks carry a Format string of brace-wrapped
 * fields such as {firstName} and {country}, with AutoSize on and the Arial font. Blocks with no
 * Text fill the remaining cells, and every such block sits in a side column, top-left corner or
 * both.
 */
using BelroVik.Nameplates.Models;
using System;
using System.Collections.Generic;

namespace BelroVik.Nameplates
{
    /// <summary>
    /// Holds only static readonly fields, so each layout is built once when the type is initialised
    /// and then shared by every caller. Readonly fixes only the field reference: the
    /// NameplateLayoutDetails object and its Rows, Columns and ContentBlocks lists stay mutable, so
    /// a change made through one field is seen by every other user of that layout. The ten Id
    /// values are all distinct, which keeps them usable as keys if layouts are stored or looked up
    /// by Id.
    /// </summary>
    public class DefaultNameplateLayouts
    {
        /// <summary>
        /// The simplest case is a 1-by-1 grid. Its single row (Height 100) and single column (Width
        /// 100) make one cell that covers the whole side, so one block at (0,0) with both spans set
        /// to 1 fills it.
        /// </summary>
        public static readonly NameplateLayoutDetails FullFrameLayout = new NameplateLayoutDetails()
        {
            Id = "FullFrame",
            Name = "Full Frame",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 100 } },
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 100 } },
                ContentBlocks = new List<NameplateLayoutContentBlock>()
            {
                new NameplateLayoutContentBlock()
                {
                    // This is the only block in the file that sets HorizontalContentAlignment,
                    // here to Center; blocks in every other layout leave the property at its
                    // default. The Format joins the two name fields with a single space between
                    // them.
                    Row = 0,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    HorizontalContentAlignment = HorizontalContentAlignment.Center,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                }
            }
            }
        };

        /// <summary>
        /// Two stacked rows, 60 then 40, sit in one full-width column. The result is a taller top
        /// band for the name and a shorter bottom band for the country.
        /// </summary>
        public static readonly NameplateLayoutDetails SplitFrameLayout = new NameplateLayoutDetails()
        {
            Id = "SplitFrame",
            Name = "Split Frame",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 60 }, new NameplateLayoutRow() { Height = 40 } },
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 100 } },
                ContentBlocks = new List<NameplateLayoutContentBlock>()
            {
                new NameplateLayoutContentBlock()
                {
                    // Row 0 is the 60-high band, and the country block below uses Row 1, the
                    // 40-high band. Neither block spans, because with one column and one block per
                    // row the two cells are already covered.
                    Row = 0,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                }
            }
            }
        };

        /// <summary>
        /// This extends Split Frame to three rows of 40, 30 and 30, which still add up to 100. The
        /// name band shrinks from 60 to 40 to make room for a third line holding the group.
        /// </summary>
        public static readonly NameplateLayoutDetails ThreeLinesSplitFrameLayout = new NameplateLayoutDetails()
        {
            Id = "ThreeLinesSplitFrame",
            Name = "Three-lines Split Frame",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 40 },
                                                        new NameplateLayoutRow() { Height = 30 },
                                                        new NameplateLayoutRow() { Height = 30 }},
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 100 } },
                ContentBlocks = new List<NameplateLayoutContentBlock>()
            {
                new NameplateLayoutContentBlock()
                {
                    // Rows are addressed by zero-based index: 0 for the name, 1 for the country
                    // and 2 for the group, matching the three entries in Rows. A Row of 3 would
                    // point past the last row, so adding a line means adding a row height as well
                    // as a block.
                    Row = 0,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 2,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{group}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
            }
            }
        };

        /// <summary>
        /// The grid has two rows (60, 40) and two columns (20, 80), giving a narrow left column
        /// beside a wide right one. The name and country stack in the right column, in the same
        /// 60/40 split used by Split Frame.
        /// </summary>
        public static readonly NameplateLayoutDetails GraphicLeftLayout = new NameplateLayoutDetails()
        {
            Id = "GraphicLeft",
            Name = "Graphic Left",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 60 },
                        new NameplateLayoutRow() { Height = 40 }},
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 20 },
                        new NameplateLayoutColumn() { Width = 80 }},
                ContentBlocks = new List<NameplateLayoutContentBlock>()
            {
                new NameplateLayoutContentBlock()
                {
                    // This block has no Text and spans both rows, so it occupies the whole 20-wide
                    // left column. Row 0 with RowSpan 2 covers rows 0 and 1, and their heights add
                    // up to 60 + 40 = 100. Because the block already covers cell (1,0), no other
                    // block here uses that cell.
                    Row = 0,
                    Column = 0,
                    RowSpan = 2,
                    ColumnSpan = 1,
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 0,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                }
            }
            }
        };

        /// <summary>
        /// This uses the same two columns as Graphic Left (20, 80) with the three-row split of 40,
        /// 30 and 30 from the three-line frame.
        /// </summary>
        public static readonly NameplateLayoutDetails ThreeLinesGraphicLeftLayout = new NameplateLayoutDetails()
        {
            Id = "ThreeLinesGraphicLeft",
            Name = "Three-lines Graphic Left",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 40 },
                        new NameplateLayoutRow() { Height = 30 }, new NameplateLayoutRow() { Height = 30 }},
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 20 },
                        new NameplateLayoutColumn() { Width = 80 }},
                ContentBlocks = new List<NameplateLayoutContentBlock>()
            {
                new NameplateLayoutContentBlock()
                {
                    // RowSpan is 3 here to match the three rows. Left at 2, it would cover only
                    // rows 0 and 1, with heights 40 + 30 = 70, and cell (2,0) would have no block.
                    Row = 0,
                    Column = 0,
                    RowSpan = 3,
                    ColumnSpan = 1,
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 0,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 2,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{group}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
            }
            }
        };

        /// <summary>
        /// This mirrors Graphic Left. The columns are 80 then 20, so the text moves to column index
        /// 0 and the narrow column moves to index 1.
        /// </summary>
        public static readonly NameplateLayoutDetails GraphicRightLayout = new NameplateLayoutDetails()
        {
            Id = "GraphicRight",
            Name = "Graphic Right",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 60 },
                        new NameplateLayoutRow() { Height = 40 }},
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 80 },
                        new NameplateLayoutColumn() { Width = 20 }},
                ContentBlocks = new List<NameplateLayoutContentBlock>()
            {
                new NameplateLayoutContentBlock()
                {
                    // The text blocks use Column 0, the 80-wide column. The spanning block without
                    // Text is listed last rather than first, so a block's place on the grid comes
                    // from its Row and Column values, not from its order in ContentBlocks.
                    Row = 0,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 0,
                    Column = 1,
                    RowSpan = 2,
                    ColumnSpan = 1,
                }
            }
            }
        };

        /// <summary>
        /// This mirrors Three-lines Graphic Left, with rows of 40, 30 and 30 and columns of 80 then
        /// 20.
        /// </summary>
        public static readonly NameplateLayoutDetails ThreeLinesGraphicRightLayout = new NameplateLayoutDetails()
        {
            Id = "ThreeLinesGraphicRight",
            Name = "Three-lines Graphic Right",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 40 },
                        new NameplateLayoutRow() { Height = 30 }, new NameplateLayoutRow() { Height = 30 }},
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 80 },
                        new NameplateLayoutColumn() { Width = 20 }},
                ContentBlocks = new List<NameplateLayoutContentBlock>()
            {
                new NameplateLayoutContentBlock()
                {
                    // The three text blocks fill column 0 one row each. The final block, at Column
                    // 1 with RowSpan 3, covers all three rows of the 20-wide column, whose heights
                    // add up to 40 + 30 + 30 = 100.
                    Row = 0,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 2,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{group}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 0,
                    Column = 1,
                    RowSpan = 3,
                    ColumnSpan = 1,
                }
            }
            }
        };

        /// <summary>
        /// Three columns of 20, 60 and 20 put a narrow cell on each side of a central text column.
        /// The central column takes 60 of the 100 width, less than the 80 the text gets in the
        /// one-sided layouts.
        /// </summary>
        public static readonly NameplateLayoutDetails WingsLayout = new NameplateLayoutDetails()
        {
            Id = "Wings",
            Name = "Wings",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() {
                    new NameplateLayoutRow() { Height = 60 }, new NameplateLayoutRow() { Height = 40 } },
                Columns = new List<NameplateLayoutColumn>() {
                    new NameplateLayoutColumn() { Width = 20 }, new NameplateLayoutColumn() { Width = 60 },
                    new NameplateLayoutColumn() { Width = 20 }},
                ContentBlocks = new List<NameplateLayoutContentBlock>()
                {
                    new NameplateLayoutContentBlock()
                {
                    // Both outer columns get one block without Text that spans both rows, at
                    // Column 0 and Column 2. The name and country go in Column 1, in rows 0 and 1.
                    // Four blocks cover the six cells, 2 + 1 + 1 + 2.
                    Row = 0,
                    Column = 0,
                    RowSpan = 2,
                    ColumnSpan = 1,
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 0,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 0,
                    Column = 2,
                    RowSpan = 2,
                    ColumnSpan = 1,
                },
                }
            }
        };

        /// <summary>
        /// This uses three rows (40, 30, 30) across the same 20, 60, 20 columns as Wings.
        /// </summary>
        public static readonly NameplateLayoutDetails ThreeLinesWingsLayout = new NameplateLayoutDetails()
        {
            Id = "ThreeLinesWings",
            Name = "Three-lines Wings",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() { new NameplateLayoutRow() { Height = 40 }, new NameplateLayoutRow() { Height = 30 },
                    new NameplateLayoutRow() { Height = 30 } },
                Columns = new List<NameplateLayoutColumn>() { new NameplateLayoutColumn() { Width = 20 }, new NameplateLayoutColumn() { Width = 60 },
                    new NameplateLayoutColumn() { Width = 20 }},
                ContentBlocks = new List<NameplateLayoutContentBlock>()
                {
                    new NameplateLayoutContentBlock()
                    {
                        // Both outer blocks need RowSpan 3 to reach the bottom row. The three text
                        // blocks step down Column 1 one row each, so five blocks cover all nine
                        // cells, 3 + 1 + 1 + 1 + 3.
                        Row = 0,
                        Column = 0,
                        RowSpan = 3,
                        ColumnSpan = 1,
                    },
                    new NameplateLayoutContentBlock()
                    {
                        Row = 0,
                        Column = 1,
                        RowSpan = 1,
                        ColumnSpan = 1,
                        Text = new NameplateLayoutContentText()
                        {
                            Format = "{firstName} {lastName}",
                            AutoSize = true,
                            FontFamily = "Arial",
                        }
                    },
                    new NameplateLayoutContentBlock()
                    {
                        Row = 1,
                        Column = 1,
                        RowSpan = 1,
                        ColumnSpan = 1,
                        Text = new NameplateLayoutContentText()
                        {
                            Format = "{country}",
                            AutoSize = true,
                            FontFamily = "Arial",
                        }
                    },
                    new NameplateLayoutContentBlock()
                    {
                        Row = 2,
                        Column = 1,
                        RowSpan = 1,
                        ColumnSpan = 1,
                        Text = new NameplateLayoutContentText()
                        {
                            Format = "{group}",
                            AutoSize = true,
                            FontFamily = "Arial",
                        }
                    },
                    new NameplateLayoutContentBlock()
                    {
                        Row = 0,
                        Column = 2,
                        RowSpan = 3,
                        ColumnSpan = 1,
                    },
                }
            }
        };

        /// <summary>
        /// The grid has two rows (60, 40) and two columns (20, 80), as in Graphic Left, but no
        /// block spans. Each of the four cells holds its own block, and this is the only two-column
        /// layout where text also appears in the narrow column.
        /// </summary>
        public static readonly NameplateLayoutDetails CrossFrameLayout = new NameplateLayoutDetails()
        {
            Id = "CrossFrame",
            Name = "Cross Frame",
            Type = NameplateLayoutType.Template,
            FrontSide = new NameplateLayoutSide()
            {
                Rows = new List<NameplateLayoutRow>() {
                    new NameplateLayoutRow() { Height = 60 }, new NameplateLayoutRow() { Height = 40 } },
                Columns = new List<NameplateLayoutColumn>() {
                    new NameplateLayoutColumn() { Width = 20 }, new NameplateLayoutColumn() { Width = 80 } },
                ContentBlocks = new List<NameplateLayoutContentBlock>()
                {
                    new NameplateLayoutContentBlock()
                {
                    // Only the top-left cell, 20 wide and 60 high, has no Text. The bottom row
                    // splits the group into the narrow left cell and the country into the wide
                    // right cell, so the group gets 20 of the width and the country gets 80. The
                    // order here is group then country, unlike the three-line layouts, where the
                    // country comes first.
                    Row = 0,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 0,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{firstName} {lastName}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 0,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{group}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                new NameplateLayoutContentBlock()
                {
                    Row = 1,
                    Column = 1,
                    RowSpan = 1,
                    ColumnSpan = 1,
                    Text = new NameplateLayoutContentText()
                    {
                        Format = "{country}",
                        AutoSize = true,
                        FontFamily = "Arial",
                    }
                },
                }
            }
        };
    }
}
