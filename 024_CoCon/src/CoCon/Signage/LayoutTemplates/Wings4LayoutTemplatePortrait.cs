/*
 * Builds a single-page portrait layout with one column of width 100 and three rows of 15, 70 and
 * 15. Each row holds one "Empty" component. Everything is assigned in the constructor. Each
 * component gets a separate property list from
 * PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class Wings4LayoutTemplatePortrait : SignageLayoutDetails
    {
        public Wings4LayoutTemplatePortrait()
        {
            // The Id is Name plus orientation: "Wings4" plus "Portrait" gives "Wings4Portrait".
            Id = "Wings4Portrait";
            Name = "Wings4";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // The components sit at rows 0, 1 and 2 of column 0, the only column. The tall middle
            // row of 70 lies between two rows of 15.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "Wings4",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow() { Height = 15 },
                        new SignagePageRow() { Height = 70 },
                        new SignagePageRow() { Height = 15 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn() { Width = 100 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 0,  RowSpan = 0, ColumnSpan = 0, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 0, RowSpan = 0, ColumnSpan = 0, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 2, Column = 0, RowSpan = 1, ColumnSpan = 1, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                    }
                }
            };
            // This must stay equal to the page Id "Wings4", or the default names no page in Pages.
            DefaultPageId = "Wings4";
        }
    }
}
