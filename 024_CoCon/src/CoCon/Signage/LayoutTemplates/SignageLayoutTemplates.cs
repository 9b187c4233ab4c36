/*
 * Defines eleven single-page signage layout templates as subclasses of SignageLayoutDetails, each
 * filling in its inherited properties from a parameterless constructor and nothing else. Each
 * constructor sets an Id and Name, marks the layout as a Template, picks landscape or portrait,
 * and builds one page with a white background and grid lines shown. That page gets row heights and
 * column widths that each sum to 100, and a list of "Empty" components placed by row, column and
 * span. No class has other members or shared state, and the only outside call is
 * CreateAllPageComponentsCommonProperties, made once per component. The page Id repeats the layout
 * Name and is named again by DefaultPageId, while the layout Id adds the orientation, which is the
 * only thing separating the two Grid templates.
 */
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    /// <summary>
    /// A landscape frame of four rows and three columns whose centre column holds one tall panel
    /// covering rows 1 and 2. Narrow cells sit on either side of it, and top and bottom bands cover
    /// the first two columns beside a separate right-hand corner cell. The row heights, column
    /// widths and outer cells match MeetingData6 below; only the centre differs, since MeetingData6
    /// splits this panel in two.
    /// </summary>
    public class MeetingData5LayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// Every value is set here with no parameters, so each instance describes the same layout.
        /// The page, row, column and component lists are created anew on each construction, so
        /// editing them on one instance does not touch another's lists.
        /// </summary>
        public MeetingData5LayoutTemplateLandscape()
        {
            // The layout Id carries the orientation suffix while Name does not; this is the value
            // that keeps two templates with the same Name apart, as the landscape and portrait
            // Grid templates further down show.
            Id = "MeetingData5Landscape";
            Name = "MeetingData5";
            // Every class in this file sets this same Type value, so these constructors never
            // produce any other SignageLayoutType.
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // Pages holds exactly one page, so that page's Id is the only value DefaultPageId can
            // name at the end of this constructor.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // The page Id repeats the layout Name and is the string DefaultPageId refers
                    // to, so renaming one without the other leaves DefaultPageId naming no page in
                    // this list. The white hex background and ShowGridLines true are the same on
                    // every page in this file.
                    Id = "MeetingData5",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // Heights 15 + 35 + 35 + 15 = 100; the two 35 rows together give the
                            // centre panel a height of 70, and the 15 rows hold the top and bottom
                            // bands. Every row and column list in this file totals 100, so
                            // changing one value without adjusting another breaks that total.
                            Height = 15
                        },
                        new SignagePageRow()
                        {
                            Height = 35
                        },
                        new SignagePageRow()
                        {
                            Height = 35
                        },
                        new SignagePageRow()
                        {
                            Height = 15
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // Widths 20 + 60 + 20 = 100. A component starting at column 0 with
                            // ColumnSpan 2 covers 20 + 60 = 80, which leaves the 20-wide column 2
                            // for the corner cell on its right.
                            Width = 20
                        },
                        new SignagePageColumn()
                        {
                            Width = 60
                        },
                        new SignagePageColumn()
                        {
                            Width = 20
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Nine components cover all 12 cells of the 4 by 3 grid. As the next
                            // Column and Row values show, a span of 2 covers its starting track
                            // and the one after, while 0 marks a one-cell placement. The top band
                            // starts at column 0 and spans 2, so the next component starts at
                            // column 2. The row-1 component at column 1 spans 2 rows, which is why
                            // row 2 lists only columns 0 and 2. Adding a component at a covered
                            // cell would put two components over one cell.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 2,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 2
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 3
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Names the single page built above by the same literal as its Id, so a rename has to
            // change both strings.
            DefaultPageId = "MeetingData5";
        }
    }

    /// <summary>
    /// The same 4 by 3 landscape frame as MeetingData5, with identical row heights and column
    /// widths and the same outer cells. Here the centre column is split into two stacked cells, one
    /// per middle row, instead of one tall panel.
    /// </summary>
    public class MeetingData6LayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// Builds the whole layout inline with no arguments; apart from one call to the
        /// common-properties factory per component, nothing here reads or writes anything beyond
        /// the new instance.
        /// </summary>
        public MeetingData6LayoutTemplateLandscape()
        {
            // MeetingData6Landscape keeps this layout apart from MeetingData5Landscape, whose rows
            // and columns are identical; only the centre components tell the two apart.
            Id = "MeetingData6Landscape";
            Name = "MeetingData6";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // Again a single page, whose Id is the one DefaultPageId refers to below.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "MeetingData6",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // 15 + 35 + 35 + 15 = 100, as in MeetingData5. Here each 35 row gets
                            // its own centre cell, so each centre panel is 60 wide and 35 tall,
                            // rather than one panel 60 by 70.
                            Height = 15
                        },
                        new SignagePageRow()
                        {
                            Height = 35
                        },
                        new SignagePageRow()
                        {
                            Height = 35
                        },
                        new SignagePageRow()
                        {
                            Height = 15
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // 20, 60, 20: the centre column is three times as wide as each side
                            // column, and the three widths total 100.
                            Width = 20
                        },
                        new SignagePageColumn()
                        {
                            Width = 60
                        },
                        new SignagePageColumn()
                        {
                            Width = 20
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Ten components cover the 12 cells. The top and bottom bands again
                            // span columns 0 and 1 beside a separate cell at column 2, while rows
                            // 1 and 2 each list all three columns with span 0, one cell apiece.
                            // Against MeetingData5 there are only two changes: RowSpan 0 on the
                            // row-1 centre component, and an added row-2 centre component. Those
                            // two changes have to go together; either one alone would leave the
                            // centre of row 2 uncovered or covered twice.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 2
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 3
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Matches the page Id MeetingData6 set on the only page above.
            DefaultPageId = "MeetingData6";
        }
    }

    /// <summary>
    /// A landscape frame with four columns instead of three. The centre is divided into two
    /// side-by-side panels that each run through rows 1 and 2, with narrow edge cells beside them,
    /// and top and bottom bands cover the first three columns beside a corner cell.
    /// </summary>
    public class MeetingData7LayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// Parameterless like every constructor here. Its lists are built inline and assigned once,
        /// so the layout is complete as soon as the object exists.
        /// </summary>
        public MeetingData7LayoutTemplateLandscape()
        {
            // Id follows the same pattern as the others: the Name MeetingData7 plus the
            // orientation.
            Id = "MeetingData7Landscape";
            Name = "MeetingData7";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // One page only, named below by DefaultPageId.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id equals the layout Name, as on every page in this file.
                    Id = "MeetingData7",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // Same heights as MeetingData5 and 6, 15 + 35 + 35 + 15 = 100, so each
                            // centre panel spanning rows 1 and 2 is 70 tall.
                            Height = 15
                        },
                        new SignagePageRow()
                        {
                            Height = 35
                        },
                        new SignagePageRow()
                        {
                            Height = 35
                        },
                        new SignagePageRow()
                        {
                            Height = 15
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // Four widths, 20 + 30 + 30 + 20 = 100: the 60-wide centre of the
                            // three-column templates becomes two columns of 30. Because the last
                            // column index is now 3, every right-hand cell below uses Column 3
                            // rather than 2.
                            Width = 20
                        },
                        new SignagePageColumn()
                        {
                            Width = 30
                        },
                        new SignagePageColumn()
                        {
                            Width = 30
                        },
                        new SignagePageColumn()
                        {
                            Width = 20
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Ten components cover the 16 cells of the 4 by 4 grid. The top band
                            // starts at column 0 with ColumnSpan 3, covering 20 + 30 + 30 = 80, so
                            // its corner cell sits at column 3; row 3 repeats this. In row 1 the
                            // components at columns 1 and 2 each have RowSpan 2 and so also occupy
                            // row 2, which is why row 2 lists only columns 0 and 3. By row that
                            // gives 2 + 4 + 2 + 2 = 10 components.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 3,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 3,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 2,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 2,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 3,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 2
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 3,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 3
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 3,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 3,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Matches the page Id MeetingData7 above.
            DefaultPageId = "MeetingData7";
        }
    }

    /// <summary>
    /// A portrait layout of three rows and two columns. A full-width band sits on top, two
    /// side-by-side cells fill the middle, and another full-width band sits at the bottom.
    /// </summary>
    public class MeetingData1LayoutTemplatePortrait : SignageLayoutDetails
    {
        /// <summary>
        /// All values are fixed here, and the lists are built fresh for each instance, as in the
        /// landscape templates.
        /// </summary>
        public MeetingData1LayoutTemplatePortrait()
        {
            // The Portrait suffix on the Id follows the same Name-plus-orientation scheme as the
            // landscape templates.
            Id = "MeetingData1Portrait";
            Name = "MeetingData1";
            Type = SignageLayoutType.Template;
            // First portrait template in this file; the page below has more height than width in
            // its tracks only through its row count, since the values still total 100 each way.
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // A single page again, referred to by DefaultPageId at the end.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id repeats the Name MeetingData1.
                    Id = "MeetingData1",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // 20 + 60 + 20 = 100, so the middle pair of cells takes 60 of the
                            // height and each full-width band 20.
                            Height = 20
                        },
                        new SignagePageRow()
                        {
                            Height = 60
                        },
                        new SignagePageRow()
                        {
                            Height = 20
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // Two equal columns of 50. A ColumnSpan of 2 covers both, giving the
                            // top and bottom bands the full width of 100.
                            Width = 50
                        },
                        new SignagePageColumn()
                        {
                            Width = 50
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Four components cover the six cells. Rows 0 and 2 each hold one
                            // component with ColumnSpan 2 across both columns, so they have no
                            // second entry at column 1. Row 1 holds one component per column with
                            // span 0, each 50 wide and 60 tall.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 2
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                    }
                }
            };
            // Names the page MeetingData1 built above.
            DefaultPageId = "MeetingData1";
        }
    }

    /// <summary>
    /// A portrait layout of five full-width bands stacked in a single column.
    /// </summary>
    public class MeetingData2LayoutTemplatePortrait : SignageLayoutDetails
    {
        /// <summary>
        /// No arguments and no logic beyond assignments; the layout comes entirely from the object
        /// initializers below.
        /// </summary>
        public MeetingData2LayoutTemplatePortrait()
        {
            // Id is the Name MeetingData2 with the Portrait suffix.
            Id = "MeetingData2Portrait";
            Name = "MeetingData2";
            Type = SignageLayoutType.Template;
            // Portrait, like MeetingData1 and the Wings templates.
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // One page holding all five bands.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id MeetingData2, referred to again by DefaultPageId.
                    Id = "MeetingData2",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // Heights 10 + 25 + 30 + 25 + 10 = 100, symmetric around the 30-high
                            // middle band, with the thinnest bands of 10 at top and bottom.
                            Height = 10
                        },
                        new SignagePageRow()
                        {
                            Height = 25
                        },
                        new SignagePageRow()
                        {
                            Height = 30
                        },
                        new SignagePageRow()
                        {
                            Height = 25
                        },
                        new SignagePageRow()
                        {
                            Height = 10
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // A single column of width 100, so every component lies in column 0
                            // and fills the full width without any ColumnSpan.
                            Width = 100
                        }
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // One component per row, five in all, each at column 0 with both spans
                            // 0. The Row values 0 to 4 follow the order of the Rows list above, so
                            // inserting a row shifts the index of every band after it.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 2
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 3
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 4
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 4,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Matches the page Id MeetingData2 above.
            DefaultPageId = "MeetingData2";
        }
    }

    /// <summary>
    /// A landscape layout of four equal quarters, one component per cell. Its rows, columns and
    /// components match Wings3 below, which differs only in Id, Name and portrait orientation.
    /// </summary>
    public class MeetingData3LayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// Parameterless; sets the full layout in one pass, and nothing else needs to be called for
        /// the layout to be usable.
        /// </summary>
        public MeetingData3LayoutTemplateLandscape()
        {
            // Id MeetingData3Landscape is distinct from Wings3Portrait even though the two grids
            // are the same.
            Id = "MeetingData3Landscape";
            Name = "MeetingData3";
            Type = SignageLayoutType.Template;
            // Landscape orientation is the only layout-level value besides the names that
            // separates this template from Wings3.
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // One page only.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id repeats the Name MeetingData3.
                    Id = "MeetingData3",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // Two rows of 50 each, totalling 100.
                            Height = 50
                        },
                        new SignagePageRow()
                        {
                            Height = 50
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // Two columns of 50 each, giving four cells of 50 by 50.
                            Width = 50
                        },
                        new SignagePageColumn()
                        {
                            Width = 50
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Four components, one per cell, all with span 0. Row and Column each
                            // run from 0 to 1, covering the 2 by 2 grid with no spanning.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                    }
                }
            };
            // Matches the page Id MeetingData3 above.
            DefaultPageId = "MeetingData3";
        }
    }

    /// <summary>
    /// Portrait quarters: the same 2 by 2 grid of 50 by 50 cells as MeetingData3, with one
    /// component per cell.
    /// </summary>
    public class Wings3LayoutTemplatePortrait : SignageLayoutDetails
    {
        /// <summary>
        /// Builds the layout with the same inline initializers as the other templates; no state is
        /// shared with MeetingData3 even though the values match.
        /// </summary>
        public Wings3LayoutTemplatePortrait()
        {
            // Id joins the Name Wings3 to the orientation, the same pattern used throughout.
            Id = "Wings3Portrait";
            Name = "Wings3";
            Type = SignageLayoutType.Template;
            // Portrait, which with the names is all that differs from MeetingData3.
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // A single page, named below by DefaultPageId.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id Wings3 equals the Name.
                    Id = "Wings3",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // Two rows of 50, totalling 100.
                            Height = 50
                        },
                        new SignagePageRow()
                        {
                            Height = 50
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // Two columns of 50, totalling 100.
                            Width = 50
                        },
                        new SignagePageColumn()
                        {
                            Width = 50
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Four components, one per cell at rows 0 to 1 and columns 0 to 1,
                            // none spanning.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                    }
                }
            };
            // Matches the page Id Wings3 above.
            DefaultPageId = "Wings3";
        }
    }

    /// <summary>
    /// A landscape 3 by 3 grid of nine cells, one component each, with no spanning.
    /// </summary>
    public class GridLayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// Parameterless constructor that fills in every inherited property; the portrait Grid
        /// class below is built the same way.
        /// </summary>
        public GridLayoutTemplateLandscape()
        {
            // Name Grid is shared with GridLayoutTemplatePortrait, and both pages also use the
            // page Id Grid, so this Id, GridLandscape, is the only one of these strings that
            // differs between the two.
            Id = "GridLandscape";
            Name = "Grid";
            Type = SignageLayoutType.Template;
            // Landscape orientation; the portrait Grid sets Portrait and uses two columns instead
            // of three.
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // One page again.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Same page Id as the portrait Grid template, so page Ids are not distinct
                    // across templates, only within each layout's own Pages list.
                    Id = "Grid",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // 33 + 34 + 33 = 100: 100 cannot be split into three equal whole
                            // numbers, so the middle row takes the extra 1.
                            Height = 33
                        },
                        new SignagePageRow()
                        {
                            Height = 34
                        },
                        new SignagePageRow()
                        {
                            Height = 33
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // Same 33, 34, 33 split for the columns, so the centre cell is 34 by
                            // 34, the corners 33 by 33, and the edge-middle cells 33 by 34 or 34
                            // by 33.
                            Width = 33
                        },
                        new SignagePageColumn()
                        {
                            Width = 34
                        },
                        new SignagePageColumn()
                        {
                            Width = 33
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Nine components, one per cell and all with span 0, listed row by row
                            // with Column 0 to 2 in each row.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 2
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                    }
                }
            };
            // Matches the page Id Grid above, the same string the portrait template uses.
            DefaultPageId = "Grid";
        }
    }

    /// <summary>
    /// A portrait grid of three rows and two columns, six cells with one component each.
    /// </summary>
    public class GridLayoutTemplatePortrait : SignageLayoutDetails
    {
        /// <summary>
        /// Parameterless, like its landscape counterpart; both can be built side by side since each
        /// builds its own lists.
        /// </summary>
        public GridLayoutTemplatePortrait()
        {
            // GridPortrait is what separates this template from GridLandscape, since Name, page Id
            // and DefaultPageId are all Grid in both.
            Id = "GridPortrait";
            Name = "Grid";
            Type = SignageLayoutType.Template;
            // Portrait orientation, paired with two columns where the landscape Grid has three.
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // A single page.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id Grid, repeated from the landscape Grid.
                    Id = "Grid",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // Same 33 + 34 + 33 = 100 rows as the landscape Grid, with the extra 1
                            // in the middle row.
                            Height = 33
                        },
                        new SignagePageRow()
                        {
                            Height = 34
                        },
                        new SignagePageRow()
                        {
                            Height = 33
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // Two columns of 50, so each cell is 50 wide; the middle row's cells
                            // are 34 tall and the others 33.
                            Width = 50
                        },
                        new SignagePageColumn()
                        {
                            Width = 50
                        },
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Six components, two per row at columns 0 and 1, none spanning,
                            // together covering the 3 by 2 grid.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 2
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                    }
                }
            };
            // Names the page Grid built above; the landscape Grid uses the same string.
            DefaultPageId = "Grid";
        }
    }

    /// <summary>
    /// A landscape layout with a narrow top band over one large area, both spanning the full width.
    /// </summary>
    public class TitleFrame1LayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// Parameterless constructor; as elsewhere, every property comes from the initializers
        /// below.
        /// </summary>
        public TitleFrame1LayoutTemplateLandscape()
        {
            // Id is the Name TitleFrame1 with the Landscape suffix.
            Id = "TitleFrame1Landscape";
            Name = "TitleFrame1";
            Type = SignageLayoutType.Template;
            // Landscape orientation.
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // One page with just two components.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id TitleFrame1 equals the Name.
                    Id = "TitleFrame1",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // 20 + 80 = 100: a 20-high band above an 80-high area.
                            Height = 20
                        },
                        new SignagePageRow()
                        {
                            Height = 80
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // One column of width 100, so both components sit in column 0 at full
                            // width.
                            Width = 100
                        }
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Two components, one per row. Here both spans are 1 rather than the 0
                            // used for single-cell components elsewhere in this file. With one
                            // column, and each row holding its own component, each still covers
                            // exactly one cell.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 1,
                            ColumnSpan = 1,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 1,
                            ColumnSpan = 1,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Matches the page Id TitleFrame1 above.
            DefaultPageId = "TitleFrame1";
        }
    }

    /// <summary>
    /// A portrait layout of two full-width halves stacked one above the other.
    /// </summary>
    public class Wings1LayoutTemplatePortrait : SignageLayoutDetails
    {
        /// <summary>
        /// Parameterless; the layout is complete after this constructor runs.
        /// </summary>
        public Wings1LayoutTemplatePortrait()
        {
            // Id is the Name Wings1 with the Portrait suffix.
            Id = "Wings1Portrait";
            Name = "Wings1";
            Type = SignageLayoutType.Template;
            // Portrait orientation, as for Wings3.
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // One page holding both halves.
            Pages = new System.Collections.Generic.List<SignagePage>()
            {
                new SignagePage()
                {
                    // Page Id Wings1 equals the Name.
                    Id = "Wings1",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>()
                    {
                        new SignagePageRow()
                        {
                            // Two rows of 50, totalling 100.
                            Height = 50
                        },
                        new SignagePageRow()
                        {
                            Height = 50
                        },
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>()
                    {
                        new SignagePageColumn()
                        {
                            // One column of width 100.
                            Width = 100
                        }
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>()
                    {
                        // Row 0
                        new SignagePageComponent()
                        {
                            // Two components, one per row in column 0, each with span 0, so each
                            // fills one half of the page.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        // Row 1
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Matches the page Id Wings1 above.
            DefaultPageId = "Wings1";
        }
    }
}
