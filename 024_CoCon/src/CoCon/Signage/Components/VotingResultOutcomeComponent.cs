/*
 * Provides the VotingResultOutcome signage component's default settings. The constructor assigns
 * Name and a Properties list that holds a single textStyle group. That group has fourteen children
 * covering detail and title text: alignment, font, size, colour and weight for each, plus
 * background colour, showTitle, title and titleBackground. It has no grid, row-colour or other
 * top-level settings. Values are string literals with a Type tag.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Declares only its constructor; the data it sets there is the class's whole contribution.
    /// </summary>
    public class VotingResultOutcomeComponent : SignageComponent
    {
        /// <summary>
        /// Each call builds a new list and new property objects, so instances are independent.
        /// </summary>
        public VotingResultOutcomeComponent()
        {
            // Sets "VotingResultOutcome" as the Name string identifying this component kind.
            Name = "VotingResultOutcome";
            // The single entry at this level is the textStyle grouping node, so every setting is
            // reached through its SubProperties.
            Properties = new List<SignageComponentProperty>{
                new SignageComponentProperty {
                    // The fourteen children carry GroupName "textStyle" and follow AgendaList's
                    // order, but there is no detailShowGrid entry.
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Detail text defaults to left alignment, Arial, size "20" and colour
                            // "#000000". Title text defaults to size "32". showTitle is "true",
                            // and title is an empty string.
                            Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"left", "right", "center"})
                        },
                        new SignageComponentProperty {
                            Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = "Number"
                        },
                        new SignageComponentProperty {
                            Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"Bold", "Normal", "Italic"})
                        },
                        new SignageComponentProperty {
                            Name = "titleAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"left", "right", "center"})
                        },
                        new SignageComponentProperty {
                            Name = "titleFont", GroupName = "textStyle", DefaultValue = "Arial", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "titleSize", GroupName = "textStyle", DefaultValue = "32", Type = "Number"
                        },
                        new SignageComponentProperty {
                            Name = "titleColor", GroupName = "textStyle", DefaultValue = "#000000", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "TitleBold", GroupName = "textStyle", DefaultValue = "Normal", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"Bold", "Normal", "Italic"})
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "showTitle", GroupName = "textStyle", DefaultValue = "true", Type = "Boolean"
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "title", GroupName = "textStyle", DefaultValue = "", Type = "String"
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "titleBackground", GroupName = "textStyle", DefaultValue = "#EEEEEF", Type = "String"
                        }
                    }
                }
            };
        }
    }
}
