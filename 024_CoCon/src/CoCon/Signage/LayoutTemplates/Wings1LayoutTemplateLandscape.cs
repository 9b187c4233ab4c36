/*
 * Builds a single-page landscape layout on a grid of three rows (20, 60, 20) and three columns
 * (20, 60, 20). Full-width bands sit at the top and bottom, with three cells side by side between
 * them. All setup happens in the constructor. Each of the five "Empty" components receives its own
 * list from PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class Wings1LayoutTemplateLandscape : SignageLayoutDetails
    {
        public Wings1LayoutTemplateLandscape()
        {
            // The Id joins Name and orientation: "Wings1" plus "Landscape" gives
            // "Wings1Landscape".
            Id = "Wings1Landscape";
            Name = "Wings1";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // The components in rows 0 and 2 start at column 0 with ColumnSpan 3, which equals the
            // column count. Row 1 has one component in each of columns 0, 1 and 2, so the middle
            // cell is 60 wide between two cells of 20.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "Wings1",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow() { Height = 20 },
                        new SignagePageRow() { Height = 60 },
                        new SignagePageRow() { Height = 20 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn() { Width = 20 },
                        new SignagePageColumn() { Width = 60 },
                        new SignagePageColumn() { Width = 20 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 0, RowSpan = 0, ColumnSpan = 3,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 0, RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 1, RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 2, RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 0, RowSpan = 0, ColumnSpan = 3,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() }
                    }
                }
            };
            // This must match the page Id "Wings1". If only one string changes, the default no
            // longer names a page in Pages.
            DefaultPageId = "Wings1";
        }
    }
}
