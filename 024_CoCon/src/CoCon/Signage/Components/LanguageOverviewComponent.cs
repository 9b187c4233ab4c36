/*
 * Declares the settings of the "LanguageOverview" signage component through its constructor, which
 * sets Name, builds a two-entry Properties tree and does nothing else. The "textStyle" group holds
 * the same fourteen title and detail settings found in the agenda and speaker components. It adds
 * a fifteenth, the Boolean "detailShowGrid", which defaults to "true". The second top-level entry,
 * "listView", is a Boolean that also defaults to "true" and sets no GroupName. As elsewhere, every
 * default is a string, and the Enumeration defaults "left" and "Normal" are members of their
 * PossibleValues.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Component for the language overview
    /// </summary>
    public class LanguageOverviewComponent : SignageComponent
    {
        /// <summary>
        /// Constructor for LanguageOverviewComponent component.
        /// </summary>
        public LanguageOverviewComponent()
        {
            // Name is the only identity this class assigns. Apart from it, this component differs
            // from the speaker and agenda components only in the detailShowGrid and listView
            // entries.
            this.Name = "LanguageOverview";
            // The list and every nested property object are created per call, so editing one
            // instance's tree leaves other instances untouched. The group comes first and listView
            // second.
            this.Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty() {
                    // The group is a container: it sets neither Type nor DefaultValue, and each
                    // child names it again through GroupName = "textStyle". detailShowGrid, the
                    // last child, is the one setting this component adds to the shared set. A
                    // change to the common fourteen has to be repeated in each component file to
                    // keep them alike.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty()
                        {
                            // The Enumeration entries restrict values to their PossibleValues:
                            // alignment to left, right or center, and weight to Bold, Normal or
                            // Italic. String entries such as detailFont "Arial", titleBackground
                            // "#EEEEEF", and the empty backgroundColor and title carry no such
                            // list, so the declaration accepts any string for them. The Number
                            // entries detailSize "20" and titleSize "32" are also held as strings.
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
                        },
                        new SignageComponentProperty()
                        {
                            Name = "titleAlignment",
                            GroupName = "textStyle",
                            DefaultValue = "left",
                            Type = "Enumeration",
                            PossibleValues = new List<string>() { "left", "right", "center" }
                        },
                        new SignageComponentProperty()
                        {
                            Name = "titleFont",
                            GroupName = "textStyle",
                            DefaultValue = "Arial",
                            Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "titleSize",
                            GroupName = "textStyle",
                            DefaultValue = "32",
                            Type = "Number"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "titleColor",
                            GroupName = "textStyle",
                            DefaultValue = "#000000",
                            Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "TitleBold",
                            GroupName = "textStyle",
                            DefaultValue = "Normal",
                            Type = "Enumeration",
                            PossibleValues = new List<string>() { "Bold", "Normal", "Italic" }
                        },
                        new SignageComponentProperty()
                        {
                            Name = "showTitle",
                            GroupName = "textStyle",
                            DefaultValue = "true",
                            Type = "Boolean"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "title",
                            GroupName = "textStyle",
                            DefaultValue = "",
                            Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "titleBackground",
                            GroupName = "textStyle",
                            DefaultValue = "#EEEEEF",
                            Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailShowGrid",
                            GroupName = "textStyle",
                            DefaultValue = "true",
                            Type = "Boolean"
                        }
                    }
                },
                new SignageComponentProperty() {
                    Name = "listView",
                    Type = "Boolean",
                    DefaultValue = "true"
                }
            };
        }
    }
}
