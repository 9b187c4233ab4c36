/*
 * Defines the "MeetingData3Portrait" layout template, the only one here with a grid of four rows
 * by four columns. Seven "Empty" cells cover it: one across the top row and two side by side in
 * each of the two middle rows. The bottom row has one wide cell followed by one in the last
 * column. Row heights 15, 35, 35 and 15 and column widths 25, 25, 15 and 35 each sum to 100.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    public class MeetingData3LayoutTemplatePortrait : SignageLayoutDetails
    {
        public MeetingData3LayoutTemplatePortrait()
        {
            // Id and Name follow the Name-plus-orientation pattern of the other templates.
            this.Id = "MeetingData3Portrait";
            this.Name = "MeetingData3";
            this.Type = SignageLayoutType.Template;
            this.TargetScreenOrientation = ScreenOrientation.Portrait;
            this.Pages = new List<SignagePage>
            {
                new SignagePage()
                {
                    // The columns are unequal: 25 and 25 on the left, 15 and 35 on the right. Each
                    // pair therefore totals 50, so the grid divides into two equal halves at the
                    // boundary between columns 1 and 2.
                    Id = "MeetingData3",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow(){ Height = 15 },
                        new SignagePageRow(){ Height = 35 },
                        new SignagePageRow(){ Height = 35 },
                        new SignagePageRow(){ Height = 15 },
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn(){ Width = 25 },
                        new SignagePageColumn(){ Width = 25 },
                        new SignagePageColumn(){ Width = 15 },
                        new SignagePageColumn(){ Width = 35 },
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent()
                        {
                            // Read as column counts, the spans line up with the widths. The top
                            // cell at column 0 with ColumnSpan 4 covers all four columns,
                            // 25+25+15+35 = 100. In rows 1 and 2, the cells at columns 0 and 2
                            // each span 2, giving 50 and 50. In row 3, the cell at column 0 spans
                            // 3 for 65, and the one at column 3 keeps span 0 over the last 35.
                            // Every cell keeps RowSpan at 0.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 4,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 2,
                            RowSpan = 0,
                            ColumnSpan = 2,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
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
            // The default page is the one page, "MeetingData3".
            this.DefaultPageId = "MeetingData3";
        }
    }
}
