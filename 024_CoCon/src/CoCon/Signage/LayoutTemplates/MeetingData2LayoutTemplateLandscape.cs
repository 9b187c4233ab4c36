/*
 * Defines the "MeetingData2Landscape" layout template. It is one page with a single row of height
 * 100 and three columns, each holding one "Empty" cell in row 0.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    public class MeetingData2LayoutTemplateLandscape : SignageLayoutDetails
    {
        public MeetingData2LayoutTemplateLandscape()
        {
            // Id is the Name plus the orientation, matching the naming of the other templates.
            this.Id = "MeetingData2Landscape";
            this.Name = "MeetingData2";
            this.Type = SignageLayoutType.Template;
            this.TargetScreenOrientation = ScreenOrientation.Landscape;
            this.Pages = new List<SignagePage>
            {
                new SignagePage()
                {
                    // The column widths 33, 34 and 33 add up to 100, the same total the
                    // single-column templates give their one column. The leftover unit goes to the
                    // middle column.
                    Id = "MeetingData2",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow(){ Height = 100 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn(){ Width = 33 },
                        new SignagePageColumn(){ Width = 34 },
                        new SignagePageColumn(){ Width = 33 },
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent()
                        {
                            // There is one cell per column index 0, 1 and 2, all in row 0 with
                            // spans of 0. A fourth column added above would need its own entry
                            // here to have a cell at that index.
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
                        }
                    }
                }
            };
            // Names the single page above as the default.
            this.DefaultPageId = "MeetingData2";
        }
    }
}
