/*
 * Defines two fixed portrait layout templates, each a one-page SignageLayoutDetails filled in by
 * its constructor. Both pages share the same five-row, four-column grid and hold only "Empty"
 * components. Their component grids differ only in row 3, which the first class fills with one
 * full-width component and the second splits into two halves. Unlike the landscape predefined
 * layout, these use fixed string Ids, set no page transitions and name the default page by its
 * literal Id.
 */
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    /// <summary>
    /// Seven components on a 5-by-4 grid of 20 cells; with spans of 0 read as one cell, they cover
    /// every cell exactly once.
    /// </summary>
    public class MeetingData4LayoutTemplatePortrait : SignageLayoutDetails
    {
        public MeetingData4LayoutTemplatePortrait()
        {
            // A fixed string Id, so every instance has the same layout Id and page Id, unlike the
            // GUIDs generated by PredefineLayout.
            Id = "MeetingData4Portrait";
            Name = "MeetingData4";
            Type = SignageLayoutType.Template;
            // Both classes here use the Template type and Portrait orientation. PageTransitions
            // and IsPredefined are never assigned, so they keep the values SignageLayoutDetails
            // starts with.
            TargetScreenOrientation = ScreenOrientation.Portrait;
            Pages = new System.Collections.Generic.List<SignagePage>
            {
                new SignagePage
                {
                    // This page Id must equal the literal in DefaultPageId at the end of the
                    // constructor. Nothing here checks that the two match, whereas
                    // PredefineLayout's Find lookups would throw on a mismatch.
                    Id = "MeetingData4",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>
                    {
                        new SignagePageRow()
                        {
                            // Rows of 10, 25, 30, 25 and 10 add up to 100 and are symmetric around
                            // the middle row of 30. The columns below, 25, 25, 15 and 35, also add
                            // up to 100.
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
                        }
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>
                    {
                        new SignagePageColumn()
                        {
                            // Columns 0 to 1 (25 + 25) and columns 2 to 3 (15 + 35) each total 50,
                            // so the two-column components in row 1 split the width evenly even
                            // though the individual columns differ. Row 4 instead pairs columns 0
                            // to 2 (65) with column 3 (35).
                            Width = 25
                        },
                        new SignagePageColumn()
                        {
                            Width = 25
                        },
                        new SignagePageColumn()
                        {
                            Width = 15
                        },
                        new SignagePageColumn()
                        {
                            Width = 35
                        }
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // Every full-width row uses ColumnSpan 4 starting at column 0; a
                            // larger span, or a later start column with span 4, would reach past
                            // the last of the four columns.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan =4,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 4,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 4,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 4,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 3,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 4,
                            Column = 3,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Must match the page Id set above; changing either string alone leaves the default
            // pointing at no page in this layout.
            DefaultPageId = "MeetingData4";
        }
    }

    /// <summary>
    /// Same layout as MeetingData4LayoutTemplatePortrait, with identical row and column sizes. The
    /// only difference is that row 3 holds two half-width components instead of one full-width one,
    /// which makes eight components.
    /// </summary>
    public class MeetingData5LayoutTemplatePortrait : SignageLayoutDetails
    {
        public MeetingData5LayoutTemplatePortrait()
        {
            // Fixed Ids again. Both this layout's Id and its page Id differ from MeetingData4's,
            // so the two templates never share an Id.
            Id = "MeetingData5Portrait";
            Name = "MeetingData5";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Portrait;
            Pages = new System.Collections.Generic.List<SignagePage>
            {
                new SignagePage
                {
                    Id = "MeetingData5",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new System.Collections.Generic.List<SignagePageRow>
                    {
                        new SignagePageRow()
                        {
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
                        }
                    },
                    Columns = new System.Collections.Generic.List<SignagePageColumn>
                    {
                        new SignagePageColumn()
                        {
                            Width = 25
                        },
                        new SignagePageColumn()
                        {
                            Width = 25
                        },
                        new SignagePageColumn()
                        {
                            Width = 15
                        },
                        new SignagePageColumn()
                        {
                            Width = 35
                        }
                    },
                    Components = new System.Collections.Generic.List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // Rows 1 and 3 both split at column 2, giving halves of 25 + 25 = 50
                            // and 15 + 35 = 50 of the width. With spans of 0 read as one cell, the
                            // eight components still cover each of the 20 cells once.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan =4,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 4,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 3,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 4,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 3,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 4,
                            Column = 3,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // DefaultPageId repeats the page's literal Id instead of looking it up, so the two
            // strings have to be edited together.
            DefaultPageId = "MeetingData5";
        }
    }
}
