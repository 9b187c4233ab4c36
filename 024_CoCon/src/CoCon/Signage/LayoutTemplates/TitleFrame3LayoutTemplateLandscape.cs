/*
 * Builds a single-page landscape layout on a grid of three rows (20, 60, 20) and two equal columns
 * of 50. There are four "Empty" components: a full-width one in row 0, two side by side in row 1,
 * and a full-width one in row 2. All fields are set in the constructor. Each component gets its
 * own list from PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class TitleFrame3LayoutTemplateLandscape : SignageLayoutDetails
    {
        public TitleFrame3LayoutTemplateLandscape()
        {
            // The Id is Name plus orientation: "TitleFrame3" plus "Landscape" gives
            // "TitleFrame3Landscape".
            Id = "TitleFrame3Landscape";
            Name = "TitleFrame3";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Landscape;
            // The components in rows 0 and 2 start at column 0 with ColumnSpan 2, which matches
            // the two columns. Row 1 places one component at column 0 and one at column 1.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "TitleFrame3",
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
                        new SignagePageColumn() { Width = 50 },
                        new SignagePageColumn() { Width = 50 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 0, RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 0, RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 1, RowSpan = 0, ColumnSpan = 0,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 0, RowSpan = 0, ColumnSpan = 2,  PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() }
                    }
                }
            };
            // This must stay equal to the page Id "TitleFrame3", or the default names no page in
            // Pages.
            DefaultPageId = "TitleFrame3";
        }
    }
}
