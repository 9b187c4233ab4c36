/*
 * Builds a single-page portrait layout with one full-width column of 100 and two rows, 20 above
 * 80. The page holds one "Empty" component per row. Each component gets a fresh property list from
 * PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties, all inside the
 * constructor.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    public class TitleFrameLayoutTemplatePortrait : SignageLayoutDetails
    {
        public TitleFrameLayoutTemplatePortrait()
        {
            // The Id is the Name with "Portrait" appended, giving "TitleFramePortrait".
            Id = "TitleFramePortrait";
            Name = "TitleFrame";
            Type = SignageLayoutType.Template;
            TargetScreenOrientation = ScreenOrientation.Portrait;
            // Rows 0 and 1 each hold one component at column 0, the only column. The row heights
            // 20 and 80 add up to 100.
            Pages = new List<SignagePage>()
            {
                new SignagePage()
                {
                    Id = "TitleFrame",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow() { Height = 20 },
                        new SignagePageRow() { Height = 80 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn() { Width = 100 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent() { ComponentName = "Empty", Row = 0, Column = 0, RowSpan = 1, ColumnSpan = 1, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                        new SignagePageComponent() { ComponentName = "Empty", Row = 1, Column = 0, RowSpan = 1, ColumnSpan = 1, PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties() },
                    }
                }
            };
            // This equals the Id of the single page. Changing one of the two strings without the
            // other leaves the default pointing at no page.
            DefaultPageId = "TitleFrame";
        }
    }
}
