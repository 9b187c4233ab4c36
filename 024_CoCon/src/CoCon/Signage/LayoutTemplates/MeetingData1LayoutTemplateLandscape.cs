/*
 * Defines the "MeetingData1Landscape" layout template. It is one page split into two columns of
 * width 50 under a single row of height 100, with an "Empty" cell in each column.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    public class MeetingData1LayoutTemplateLandscape : SignageLayoutDetails
    {
        public MeetingData1LayoutTemplateLandscape()
        {
            // The Id adds the orientation to the Name, as every template here does.
            this.Id = "MeetingData1Landscape";
            this.Name = "MeetingData1";
            this.Type = SignageLayoutType.Template;
            this.TargetScreenOrientation = ScreenOrientation.Landscape;
            this.Pages = new List<SignagePage>
            {
                new SignagePage()
                {
                    Id = "MeetingData1",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow(){ Height = 100 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn(){ Width = 50 },
                        new SignagePageColumn(){ Width = 50 },
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent()
                        {
                            // The two cells share row 0 and sit in columns 0 and 1, one per
                            // column. Both leave RowSpan and ColumnSpan at 0, and each takes the
                            // result of a separate CreateAllPageComponentsCommonProperties call.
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
                        }
                    }
                }
            };
            // Points at the page's Id, "MeetingData1", the only page defined.
            this.DefaultPageId = "MeetingData1";
        }
    }
}
