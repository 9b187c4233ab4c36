/*
 * Defines the built-in "FullFramePortrait" layout template. It is a single page with one row of
 * height 100 and one column of width 100, filled by one "Empty" cell at row 0, column 0.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    public class FullFrameLayoutTemplatePortrait : SignageLayoutDetails
    {
        public FullFrameLayoutTemplatePortrait()
        {
            // Id tells this template apart from the landscape one. That template has the same
            // Name, page content and default page, and differs only in Id and
            // TargetScreenOrientation.
            this.Id = "FullFramePortrait";
            this.Name = "FullFrame";
            this.Type = SignageLayoutType.Template;
            this.TargetScreenOrientation = ScreenOrientation.Portrait;
            this.Pages = new List<SignagePage>
            {
                new SignagePage()
                {
                    Id = "FullFrame",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow(){ Height = 100 }
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn(){ Width = 100 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent()
                        {
                            // The cell's PropertyValues come from its own call to
                            // CreateAllPageComponentsCommonProperties.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            this.DefaultPageId = "FullFrame";
        }
    }
}
