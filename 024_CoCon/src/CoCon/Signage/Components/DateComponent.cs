/*
 * Declares the settings of the "Date" signage component. The constructor sets Name and a two-entry
 * Properties tree. The first entry is a "textStyle" group limited to six detail-text settings,
 * with none of the title settings the agenda and speaker components carry. The second is a
 * "dateFormat" entry of Type "Date" that defaults to "yearFirst".
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Component for displaying the current date
    /// </summary>
    public class DateComponent : SignageComponent
    {
        /// <summary>
        /// Constructor for Date component.
        /// </summary>
        public DateComponent()
        {
            this.Name = "Date";
            // Properties is built anew for each instance. The dateFormat entry sets no GroupName,
            // whereas the flags in the agenda and speaker components set it to the empty string.
            // Here GroupName keeps whatever value SignageComponentProperty starts it with.
            this.Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty() {
                    // Only detail settings are grouped here. Alignment defaults to "left", font to
                    // "Arial", size to "20" and colour to "#000000", the same detail defaults the
                    // other components use.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty()
                        {
                            Name = "detailAlignment",
                            GroupName = "textStyle",
                            DefaultValue = "left",
                            Type = "Enumeration",
                            PossibleValues = new List<string>() { "left", "right", "center" }
                        },
                        new SignageComponentProperty()
                        {
                            Name = "backgroundColor",
                            GroupName = "textStyle",
                            DefaultValue = "",
                            Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailFont",
                            GroupName = "textStyle",
                            DefaultValue = "Arial",
                            Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailSize",
                            GroupName = "textStyle",
                            DefaultValue = "20",
                            Type = "Number"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailColor",
                            GroupName = "textStyle",
                            DefaultValue = "#000000",
                            Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailBold",
                            GroupName = "textStyle",
                            DefaultValue = "Normal",
                            Type = "Enumeration",
                            PossibleValues = new List<string>() { "Bold", "Normal", "Italic" }
                        }
                    }
                },
                new SignageComponentProperty() {
                    Name = "dateFormat",
                    Type = "Date",
                    DefaultValue = "yearFirst"
                }
            };
        }
    }
}
