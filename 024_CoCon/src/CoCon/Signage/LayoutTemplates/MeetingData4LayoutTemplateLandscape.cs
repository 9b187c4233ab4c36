/*
 * Builds a single-page landscape layout on a grid of four rows with heights 15, 35, 15 and 35, and
 * three columns with widths 20, 60 and 20. Both sets add up to 100. The constructor fills every
 * inherited field, so a plain new instance is the finished template. Each of the eight components
 * is named "Empty" and gets its own property list from a separate call to
 * PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class MeetingData4LayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// Every construction builds new Pages, Rows, Columns, Components and PropertyValues lists,
        /// so changing one instance leaves other instances of this template untouched.
        /// </summary>
        public MeetingData4LayoutTemplateLandscape()
        {
            // The Id is the Name with the orientation appended: "MeetingData4" plus "Landscape"
            // gives "MeetingData4Landscape".
            Id = "MeetingData4Landscape";
            Name = "MeetingData4";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // Row and Column positions count from 0, up to row 3 and column 2 of the 4-by-3 grid.
            // Rows 0 and 3 each pair a component at column 0 (ColumnSpan 2) with one at column 2.
            // Row 1 also places components at columns 1 and 2, each with RowSpan 2.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "MeetingData4",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow() { Height = 15 },
                        new SignagePageRow() { Height = 35 },
                        new SignagePageRow() { Height = 15 },
                        new SignagePageRow() { Height = 35 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn() { Width = 20 },
                        new SignagePageColumn() { Width = 60 },
                        new SignagePageColumn() { Width = 20 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 0, RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 2,  RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 0,  RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 1,  RowSpan = 2, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 2,  RowSpan = 2, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 0,  RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 0,  RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 2,  RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() }
                    }
                }
            };
            // This must equal the Id of the single page above. If either string changes alone, the
            // default names no page in Pages.
            DefaultPageId = "MeetingData4";
        }
    }
}
