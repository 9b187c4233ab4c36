/*
 * Describes the configurable settings of the AgendaList signage component as data, with no
 * behaviour of its own. The constructor fills the inherited Name and Properties with a tree of
 * SignageComponentProperty entries. Grouping entries such as textStyle and alternate carry only a
 * Name and a SubProperties list. Leaf entries carry a Type tag, a DefaultValue and, for
 * enumerations, a PossibleValues list. Defaults are given as string literals, so numbers, booleans
 * and colours such as "20", "true" and "#000000" stay text until something reads and converts
 * them.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <inheritdoc />
    /// <summary>
    /// Configuration struct for the AgendaList Component
    /// </summary>
    public class AgendaListComponent : SignageComponent
    {
        /// <summary>
        /// Builds the whole default tree again on every construction. Each AgendaListComponent
        /// therefore owns separate list and property objects, and changing a value on one instance
        /// does not touch another.
        /// </summary>
        public AgendaListComponent()
        {
            // The component kind is identified only by this string. Code that matches components
            // by Name under ordinary string equality has to use exactly "AgendaList", casing
            // included.
            Name = "AgendaList";
            // Five entries sit at this level: the textStyle group, three Boolean switches with an
            // empty GroupName that all default to "true", and the alternate group. Leaf settings
            // such as detailFont are not found here, so a lookup by name has to descend into
            // SubProperties.
            Properties = new List<SignageComponentProperty>{
                new SignageComponentProperty {
                    // This grouping node has no Type or DefaultValue of its own. Its fifteen
                    // children each set GroupName to "textStyle" and pair detail-prefixed and
                    // title-prefixed settings, for example detailSize "20" against titleSize "32".
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Enumeration entries keep their allowed values in PossibleValues and
                            // take a DefaultValue from that same list, here "left" out of left,
                            // right and center. detailBold and TitleBold follow the same pattern
                            // with "Normal" out of Bold, Normal and Italic.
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
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "detailShowGrid", GroupName = "textStyle", DefaultValue = "true", Type = "Boolean"
                        }
                    }
                },
                new SignageComponentProperty {
                    Name = "highlightActiveAgenda", GroupName = "", DefaultValue = "true", Type = "Boolean"
                },
                new SignageComponentProperty {
                    Name = "showAgendaType", GroupName = "", DefaultValue = "true", Type = "Boolean"
                },
                new SignageComponentProperty {
                    Name = "showSequenceNumbers", GroupName = "", DefaultValue = "true", Type = "Boolean"
                },
                new SignageComponentProperty {
                    Name = "alternate", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // The two colour defaults of the alternate group are "#FFFFFF" for
                            // alternateColorRow1 and "#E2E2E2" for alternateColorRow2. Both are
                            // six-digit hex strings typed "String", so no colour parsing happens
                            // here.
                            Name = "alternateColorRow1", GroupName = "alternate", DefaultValue = "#FFFFFF", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "alternateColorRow2", GroupName = "", DefaultValue = "#E2E2E2", Type = "String"
                        }
                    }
                }
            };
        }
    }
}
