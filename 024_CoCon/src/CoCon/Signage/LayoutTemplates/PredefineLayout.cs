/*
 * Builds a ready-made landscape signage layout whose constructor creates seven pages, links six
 * signage states to six of them and makes the seventh the default page. Each page defines a grid
 * through its row heights and column widths. It then places named components on that grid by
 * zero-based row and column index, with optional spans. The layout Id and every page Id are new
 * GUID strings, so the state links and the default page are found afterwards by searching Pages
 * for a TemplateLayoutId. Pages must therefore be assigned before those searches run.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    /// <summary>
    /// A SignageLayoutDetails whose entire content is set in its constructor; the class declares
    /// nothing else, so every value below goes into inherited properties.
    /// </summary>
    public class PredefineLayout : SignageLayoutDetails
    {
        /// <summary>
        /// Every call builds the whole object graph from scratch: seven pages, their rows, columns
        /// and components, and one CreateAllPageComponentsCommonProperties call per component,
        /// which makes 41 calls in all.
        /// </summary>
        public PredefineLayout()
        {
            // Each construction draws a new GUID, so this Id differs from one instance to the
            // next, unlike the fixed string Ids of the portrait templates; the Name and the pages'
            // TemplateLayoutId values are what stay the same across instances.
            Id = Guid.NewGuid().ToString();
            Name = "Default Template";
            // Type is Custom here, while the portrait templates use Template; the fact that this
            // layout is predefined is carried separately by IsPredefined two lines below.
            Type = SignageLayoutType.Custom;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // IsPredefined is assigned only in this class among the shown code; the portrait
            // templates never set it.
            IsPredefined = true;
            // Seven pages, in this order: FullFrameLandscape, MeetingData5Landscape,
            // MeetingData6Landscape1, TitleFrame2Landscape2, TitleFrame2Landscape1,
            // Wings1Landscape, MeetingData6Landscape2. Their TemplateLayoutId values are all
            // distinct, and the Find lookups at the end depend on that: Find returns the first
            // match, so a duplicate would send a later page's state to the earlier page.
            Pages = new List<SignagePage>
            {
                new SignagePage
                {
                    // Page Ids are GUIDs too, so the transitions and DefaultPageId cannot name
                    // them literally and look them up by TemplateLayoutId instead. This first
                    // page, FullFrameLandscape, is the one DefaultPageId points to, and no state
                    // transition refers to it.
                    Id = Guid.NewGuid().ToString(),
                    BackgroundColor = "#000000",
                    TemplateLayoutId = "FullFrameLandscape",
                    BackgroundImageResourceId = null,
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>
                    {
                        new SignagePageRow
                        {
                            // One row and one column, each sized 100, give a one-cell grid. On
                            // every page in this file the row heights add up to 100 and so do the
                            // column widths, so changing one size means adjusting another to keep
                            // that total.
                            Height = 100
                        }
                    },
                    Columns = new List<SignagePageColumn>
                    {
                        new SignagePageColumn
                        {
                            Width = 100
                        }
                    },
                    Components = new List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // The single cell holds an "Empty" component at row 0, column 0. Row
                            // and Column are zero-based indexes into Rows and Columns, as the
                            // later pages show with Row = 3 on a four-row grid. Spans of 0 are
                            // used throughout for components that sit in one cell.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                },
                new SignagePage
                {
                    Id = Guid.NewGuid().ToString(),
                    TemplateLayoutId = "MeetingData5Landscape",
                    BackgroundColor = "#FFFFFF",
                    BackgroundImageResourceId = null,
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>
                    {
                        new SignagePageRow
                        {
                            // Four rows of 12, 47, 28 and 13 add up to 100. With three columns of
                            // 20, 58 and 22 (also 100), this page has a 4-by-3 grid of 12 cells.
                            Height = 12
                        },
                        new SignagePageRow
                        {
                            Height = 47
                        },
                        new SignagePageRow
                        {
                            Height = 28
                        },
                        new SignagePageRow
                        {
                            Height = 13
                        }
                    },
                    Columns = new List<SignagePageColumn>
                    {
                        new SignagePageColumn()
                        {
                            Width = 20
                        },
                        new SignagePageColumn()
                        {
                            Width = 58
                        },
                        new SignagePageColumn()
                        {
                            Width = 22
                        }
                    },
                    Components = new List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // When a span of 0 is read as one cell, these placements cover each of
                            // the 12 cells exactly once. MeetingName spans columns 0 to 1 of row 0
                            // (20 + 58 = 78 of the width) next to Clock in column 2.
                            // SynopticForDiscussion sits at row 1, column 1 with RowSpan 2 and so
                            // covers rows 1 and 2 (47 + 28 = 75 of the height), which is why row 2
                            // has components only in columns 0 and 2. Changing a span means adding
                            // or removing the neighbouring component it would overlap or uncover.
                            ComponentName = "MeetingName",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Clock",
                            Row = 0,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "SpeakerList",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "SynopticForDiscussion",
                            Row = 1,
                            Column = 1,
                            RowSpan = 2,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "AgendaList",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "RequestList",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "CurrentAgenda",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Image",
                            Row = 3,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                },
                new SignagePage
                {
                    Id = Guid.NewGuid().ToString(),
                    TemplateLayoutId = "MeetingData6Landscape1",
                    BackgroundColor = "#a6cf39",
                    BackgroundImageResourceId = null,
                    ShowGridLines = false,
                    Rows = new List<SignagePageRow>
                    {
                        new SignagePageRow
                        {
                            // Rows of 8, 38, 18 and 36 (total 100) over columns of 32, 42 and 26
                            // (total 100) again form a 4-by-3 grid. Grid lines are off on this
                            // page, and it uses the same hex background as the two TitleFrame
                            // pages.
                            Height = 8
                        },
                        new SignagePageRow
                        {
                            Height = 38
                        },
                        new SignagePageRow
                        {
                            Height = 18
                        },
                        new SignagePageRow
                        {
                            Height = 36
                        }
                    },
                    Columns = new List<SignagePageColumn>
                    {
                        new SignagePageColumn()
                        {
                            Width = 32
                        },
                        new SignagePageColumn()
                        {
                            Width = 42
                        },
                        new SignagePageColumn()
                        {
                            Width = 26
                        }
                    },
                    Components = new List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // Only Date, Clock and Image have content here. The other seven
                            // components are "Empty" and fill the remaining cells, so with spans
                            // of 0 read as one cell all 12 cells are still assigned. For example,
                            // row 3 has an Empty across columns 0 to 1 (32 + 42 = 74 of the width)
                            // and another Empty in column 2. The NoMeeting state points to this
                            // page.
                            ComponentName = "Date",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Clock",
                            Row = 0,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Image",
                            Row = 2,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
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
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                },
                new SignagePage
                {
                    Id = Guid.NewGuid().ToString(),
                    TemplateLayoutId = "TitleFrame2Landscape2",
                    BackgroundColor = "#a6cf39",
                    BackgroundImageResourceId = null,
                    ShowGridLines = false,
                    Rows = new List<SignagePageRow>
                    {
                        new SignagePageRow
                        {
                            // Three rows of 8, 82 and 10 sit in one column of 100: a thin top band
                            // for Clock, a large middle band for Image and a bottom band for
                            // ScrollText. MeetingPaused links to this page.
                            Height = 8
                        },
                        new SignagePageRow
                        {
                            Height = 82
                        },
                        new SignagePageRow
                        {
                            Height = 10
                        }
                    },
                    Columns = new List<SignagePageColumn>
                    {
                        new SignagePageColumn
                        {
                            Width = 100
                        }
                    },
                    Components = new List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // ScrollText below sets RowSpan and ColumnSpan to 1, where the other
                            // one-cell components write 0. Because it sits at row 2, the last row
                            // of this single-column grid, a span of 1 cannot reach beyond its own
                            // cell.
                            ComponentName = "Clock",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Image",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "ScrollText",
                            Row = 2,
                            Column = 0,
                            RowSpan = 1,
                            ColumnSpan = 1,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                },
                new SignagePage
                {
                    Id = Guid.NewGuid().ToString(),
                    TemplateLayoutId = "TitleFrame2Landscape1",
                    BackgroundColor= "#a6cf39",
                    BackgroundImageResourceId = null,
                    ShowGridLines = false,
                    Rows = new List<SignagePageRow>
                    {
                        new SignagePageRow
                        {
                            // Same structure and background as TitleFrame2Landscape2, except for
                            // rows of 7, 83 and 10 and a Date instead of ScrollText in the bottom
                            // row, again with spans of 1. MeetingPrepared links to this page.
                            Height = 7
                        },
                        new SignagePageRow
                        {
                            Height = 83
                        },
                        new SignagePageRow
                        {
                            Height = 10
                        }
                    },
                    Columns = new List<SignagePageColumn>
                    {
                        new SignagePageColumn
                        {
                            Width = 100
                        }
                    },
                    Components = new List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            ComponentName = "Clock",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Image",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Date",
                            Row = 2,
                            Column = 0,
                            RowSpan = 1,
                            ColumnSpan = 1,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                },
                new SignagePage
                {
                    Id = Guid.NewGuid().ToString(),
                    TemplateLayoutId = "Wings1Landscape",
                    BackgroundColor = "#FFFFFF",
                    BackgroundImageResourceId = null,
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>
                    {
                        new SignagePageRow
                        {
                            // Rows of 15, 75 and 10 over columns of 20, 60 and 20 give a 3-by-3
                            // grid with a wide centre column. MeetingRunningVotingOngoing links to
                            // this page.
                            Height = 15
                        },
                        new SignagePageRow
                        {
                            Height = 75
                        },
                        new SignagePageRow
                        {
                            Height = 10
                        }
                    },
                    Columns = new List<SignagePageColumn>
                    {
                        new SignagePageColumn
                        {
                            Width = 20
                        },
                        new SignagePageColumn
                        {
                            Width = 60
                        },
                        new SignagePageColumn
                        {
                            Width = 20
                        }
                    },
                    Components = new List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // CurrentAgenda and ScrollText each span all three columns (20 + 60 +
                            // 20 = 100 of the width) in the top and bottom rows. The middle row
                            // has one component per column, so five components cover nine cells; a
                            // ColumnSpan above 3 would reach past the last column.
                            ComponentName = "CurrentAgenda",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 3,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "VotingEntitleList",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "SynopticForVoting",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "MeetingDelegateList",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "ScrollText",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 3,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                },
                new SignagePage
                {
                    Id = Guid.NewGuid().ToString(),
                    TemplateLayoutId = "MeetingData6Landscape2",
                    BackgroundColor="#FFFFFF",
                    BackgroundImageResourceId = null,
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>
                    {
                        new SignagePageRow
                        {
                            // Rows of 12, 58, 4 and 26 over columns of 23, 57 and 20. The third
                            // row, only 4 high, holds nothing but Empty components and leaves a
                            // narrow gap between the voting components in row 1 and
                            // VotingEntitleList below. MeetingRunningVotingEnded links here.
                            Height = 12
                        },
                        new SignagePageRow
                        {
                            Height = 58
                        },
                        new SignagePageRow
                        {
                            Height = 4
                        },
                        new SignagePageRow
                        {
                            Height = 26
                        }
                    },
                    Columns = new List<SignagePageColumn>
                    {
                        new SignagePageColumn
                        {
                            Width = 23
                        },
                        new SignagePageColumn
                        {
                            Width = 57
                        },
                        new SignagePageColumn
                        {
                            Width = 20
                        }
                    },
                    Components = new List<SignagePageComponent>
                    {
                        new SignagePageComponent
                        {
                            // Rows 0 and 3 each pair a two-column component (23 + 57 = 80 of the
                            // width) with one in column 2, and rows 1 and 2 have one component per
                            // column. With spans of 0 read as one cell, the ten components cover
                            // all 12 cells.
                            ComponentName = "CurrentAgenda",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Clock",
                            Row = 0,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "VotingResultList",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "SynopticForVoting",
                            Row = 1,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "VotingResultOutcome",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 1,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "VotingEntitleList",
                            Row = 3,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent
                        {
                            ComponentName = "Image",
                            Row = 3,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                },
            };
            // Each entry ties a SignageState to the Id of one page, found by its TemplateLayoutId.
            // List.Find returns null when nothing matches, so renaming a TemplateLayoutId above
            // without updating the string here makes the .Id read throw NullReferenceException
            // inside this constructor. This assignment must stay after Pages is set, because the
            // lookups read it.
            PageTransitions = new List<SignagePageTransition>
            {
                new SignagePageTransition
                {
                    // The six states map to six different pages, and FullFrameLandscape is the
                    // only page none of them uses. For example, MeetingRunning finds the second
                    // page, MeetingData5Landscape, and takes its freshly generated GUID as PageId.
                    State = SignageState.MeetingRunning,
                    PageId = Pages.Find(page => page.TemplateLayoutId == "MeetingData5Landscape").Id
                },
                new SignagePageTransition
                {
                    State = SignageState.MeetingPrepared,
                    PageId = Pages.Find(page => page.TemplateLayoutId == "TitleFrame2Landscape1").Id
                },
                new SignagePageTransition
                {
                    State = SignageState.NoMeeting,
                    PageId = Pages.Find(page => page.TemplateLayoutId == "MeetingData6Landscape1").Id
                },
                new SignagePageTransition
                {
                    State = SignageState.MeetingPaused,
                    PageId = Pages.Find(page => page.TemplateLayoutId == "TitleFrame2Landscape2").Id
                },
                new SignagePageTransition
                {
                    State = SignageState.MeetingRunningVotingOngoing,
                    PageId = Pages.Find(page => page.TemplateLayoutId == "Wings1Landscape").Id
                },
                new SignagePageTransition
                {
                    State = SignageState.MeetingRunningVotingEnded,
                    PageId = Pages.Find(page => page.TemplateLayoutId == "MeetingData6Landscape2").Id
                }
            };
            // The remaining page, FullFrameLandscape, becomes the default through the same
            // Find-then-Id lookup. It therefore fails the same way on a missing TemplateLayoutId,
            // and it must also run after Pages is assigned.
            DefaultPageId = Pages.Find(page => page.TemplateLayoutId == "FullFrameLandscape").Id;
        }
    }
}
