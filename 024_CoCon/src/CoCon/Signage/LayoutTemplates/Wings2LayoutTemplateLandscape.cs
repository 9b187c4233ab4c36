/*
 * Builds a single-page landscape layout on four rows (15, 35, 35, 15) and four equal columns of
 * 25. Row 0 is one full-width component. The two middle rows are each split in half, and the
 * bottom row is split unevenly. All seven "Empty" components are created in the constructor, each
 * with its own list from PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class Wings2LayoutTemplateLandscape : SignageLayoutDetails
    {
        /// <summary>
        /// New instances build fresh lists, so modifying one layout object does not affect another.
        /// </summary>
        public Wings2LayoutTemplateLandscape()
        {
            // The Id appends the orientation to the Name: "Wings2" plus "Landscape" gives
            // "Wings2Landscape".
            Id = "Wings2Landscape";
            Name = "Wings2";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // Row 0 uses ColumnSpan 4 from column 0, the full column count. Rows 1 and 2 put
            // ColumnSpan 2 components at columns 0 and 2, so each half measures 25 + 25 = 50. Row
            // 3 pairs a ColumnSpan 3 component at column 0, measuring 75, with one at column 3,
            // measuring 25.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "Wings2",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow() { Height = 15 },
                        new SignagePageRow() { Height = 35 },
                        new SignagePageRow() { Height = 35 },
                        new SignagePageRow() { Height = 15 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn() { Width = 25 },
                        new SignagePageColumn() { Width = 25 },
                        new SignagePageColumn() { Width = 25 },
                        new SignagePageColumn() { Width = 25 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 0, RowSpan = 0, ColumnSpan = 4,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 0, RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 2, RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 0, RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 2, RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 0, RowSpan = 0, ColumnSpan = 3,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 3, Column = 3, RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() }
                    }
                }
            };
            // This equals the page Id "Wings2". The two strings must change together, or the
            // default names no page.
            DefaultPageId = "Wings2";
        }
    }
}
