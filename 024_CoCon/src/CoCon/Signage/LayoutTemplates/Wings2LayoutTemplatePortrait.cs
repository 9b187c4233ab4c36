/*
 * Defines the "Wings2Portrait" layout template. It is one page with a single column of width 100
 * and three rows of heights 33, 34 and 33, each holding one "Empty" cell, stacked top to bottom.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    public class Wings2LayoutTemplatePortrait : SignageLayoutDetails
    {
        public Wings2LayoutTemplatePortrait()
        {
            // Id is the Name plus the orientation, the pattern shared by all the templates here.
            this.Id = "Wings2Portrait";
            this.Name = "Wings2";
            this.Type = SignageLayoutType.Template;
            this.TargetScreenOrientation = ScreenOrientation.Portrait;
            this.Pages = new List<SignagePage>
            {
                new SignagePage()
                {
                    // Row heights 33 + 34 + 33 total 100, with the leftover unit given to the
                    // middle row. This is the same split the MeetingData2 template applies to its
                    // columns.
                    Id = "Wings2",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow(){ Height = 33 },
                        new SignagePageRow(){ Height = 34 },
                        new SignagePageRow(){ Height = 33 },
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn(){ Width = 100 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent()
                        {
                            // The three cells sit at rows 0, 1 and 2 of column 0, all with spans
                            // of 0. Each takes its PropertyValues from its own call to
                            // CreateAllPageComponentsCommonProperties.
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
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Matches the Id of the only page.
            this.DefaultPageId = "Wings2";
        }
    }
}
