/*
 * Defines the "TitleFrame2Landscape" layout template. It has one full-width column over three rows
 * of heights 15, 70 and 15, which add up to 100. Each row holds one "Empty" cell, so a narrow band
 * sits above and below a tall middle area.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.LayoutTemplates
{
    public class TitleFrame2LayoutTemplateLandscape : SignageLayoutDetails
    {
        public TitleFrame2LayoutTemplateLandscape()
        {
            // Id is the Name plus the orientation, like the other templates.
            this.Id = "TitleFrame2Landscape";
            this.Name = "TitleFrame2";
            this.Type = SignageLayoutType.Template;
            this.TargetScreenOrientation = ScreenOrientation.Landscape;
            this.Pages = new List<SignagePage>
            {
                new SignagePage()
                {
                    Id = "TitleFrame2",
                    BackgroundColor = "#FFFFFF",
                    ShowGridLines = true,
                    Rows = new List<SignagePageRow>()
                    {
                        new SignagePageRow(){ Height = 15 },
                        new SignagePageRow(){ Height = 70 },
                        new SignagePageRow(){ Height = 15 },
                    },
                    Columns = new List<SignagePageColumn>()
                    {
                        new SignagePageColumn(){ Width = 100 }
                    },
                    Components = new List<SignagePageComponent>()
                    {
                        new SignagePageComponent()
                        {
                            // The cells at rows 0 and 1 leave both spans at 0, while the row 2
                            // cell sets RowSpan and ColumnSpan to 1. That cell sits in the last
                            // row of a one-column grid, so no further row or column lies beyond it
                            // in either direction.
                            ComponentName = "Empty",
                            Row = 0,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 1,
                            Column = 0,
                            RowSpan = 0,
                            ColumnSpan = 0,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        },
                        new SignagePageComponent()
                        {
                            ComponentName = "Empty",
                            Row = 2,
                            Column = 0,
                            RowSpan = 1,
                            ColumnSpan = 1,
                            PropertyValues = PageComponentsCommonProperties.CreateAllPageComponentsCommonProperties()
                        }
                    }
                }
            };
            // Names the single page as the default.
            this.DefaultPageId = "TitleFrame2";
        }
    }
}
