/*
 * Builds a single-page portrait layout with the same grid as MeetingData6LayoutTemplatePortrait:
 * five rows (10, 25, 30, 25, 10) and four columns (25, 25, 15, 35). The middle row is divided in
 * two rather than filled by one component, giving ten "Empty" components in total. Each component
 * gets its own list from PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties.
 * All setup happens in the constructor.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class MeetingData7LayoutTemplatePortrait : SignageLayoutDetails
    {
        /// <summary>
        /// Every new instance creates fresh Pages, Rows, Columns, Components and PropertyValues
        /// lists, so nothing is shared between instances.
        /// </summary>
        public MeetingData7LayoutTemplatePortrait()
        {
            // The Id joins Name and orientation: "MeetingData7" plus "Portrait" gives
            // "MeetingData7Portrait".
            Id = "MeetingData7Portrait";
            Name = "MeetingData7";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // Rows 0 and 4 pair a ColumnSpan 3 component at column 0 with one at column 3. Rows 1,
            // 2 and 3 each hold two components at columns 0 and 2, both with ColumnSpan 2. Row 2
            // is the only difference from MeetingData6LayoutTemplatePortrait, where it is one
            // component spanning all four columns. Columns 0 and 1 together measure 25 + 25 = 50,
            // and columns 2 and 3 measure 15 + 35 = 50.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "MeetingData7",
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
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 0, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 2, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 0, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 2, RowSpan = 0, ColumnSpan = 2, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 4, Column = 0, RowSpan = 0, ColumnSpan = 3, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 4, Column = 3, RowSpan = 0, ColumnSpan = 0, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                    }
                }
            };
            // This matches the Id of the only page in Pages. The two strings have to change
            // together, or the default names no page.
            DefaultPageId = "MeetingData7";
        }
    }
}
