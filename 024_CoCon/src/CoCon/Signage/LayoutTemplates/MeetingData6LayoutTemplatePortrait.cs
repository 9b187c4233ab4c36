/*
 * Builds a single-page portrait layout on a grid of five rows (10, 25, 30, 25, 10) and four
 * columns (25, 25, 15, 35), each set adding up to 100. All fields are assigned in the constructor,
 * so creating the object yields the complete template. Each of the nine "Empty" components gets a
 * fresh property list from PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties.
 * Rows 0 and 4 use the same split, as do rows 1 and 3, around a middle row taken by one component.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class MeetingData6LayoutTemplatePortrait : SignageLayoutDetails
    {
        /// <summary>
        /// Each instance gets its own lists, so later edits to one layout object do not reach
        /// another.
        /// </summary>
        public MeetingData6LayoutTemplatePortrait()
        {
            // The orientation is appended to the Name: "MeetingData6" plus "Portrait" gives
            // "MeetingData6Portrait".
            Id = "MeetingData6Portrait";
            Name = "MeetingData6";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // Rows 0 and 4 put a ColumnSpan 3 component at column 0 and a second component at
            // column 3. Columns 0 to 2 add up to 25 + 25 + 15 = 65, against 35 for column 3. Rows
            // 1 and 3 split at column 2, each part with ColumnSpan 2. Row 2 holds one component at
            // column 0 with ColumnSpan 4, which equals the column count.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "MeetingData6",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow() { Height = 10 },
                        new SignagePageRow() { Height = 25 },
                        new SignagePageRow() { Height = 30 },
                        new SignagePageRow() { Height = 25 },
                        new SignagePageRow() { Height = 10 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn() { Width = 25 },
                        new SignagePageColumn() { Width = 25 },
                        new SignagePageColumn() { Width = 15 },
                        new SignagePageColumn() { Width = 35 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 0, RowSpan = 0, ColumnSpan = 3, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 3, RowSpan = 0, ColumnSpan = 0, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 0, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 2, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 0, RowSpan = 0, ColumnSpan = 4, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 0, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 2, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 4, Column = 0, RowSpan = 0, ColumnSpan = 3, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 4, Column = 3, RowSpan = 0, ColumnSpan = 0, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                    }
                }
            };
            // This must equal the page Id "MeetingData6". Changing only one of the two strings
            // leaves the default pointing at no page in Pages.
            DefaultPageId = "MeetingData6";
        }
    }
}
