/*
 * Supplies the GroupList signage component's settings as a tree of SignageComponentProperty
 * objects, built in the constructor and stored in the inherited Name and Properties. The textStyle
 * and alternate groups hold text and row-colour options. Top-level leaves cover
 * highlightCurrentGroup, speeachTimerPerGroup, a warningColor of "#E04545" and
 * showSpeechTimerColor. Every default is a string literal tagged with a Type of String, Number,
 * Boolean or Enumeration, and conversion is left to whoever reads the tree.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <inheritdoc />
    /// <summary>
    /// Configuration struct for the GroupList Component
    /// </summary>
    public class GroupListComponent : SignageComponent
    {
        /// <summary>
        /// Each instance receives a freshly built tree, so edits to one GroupListComponent's
        /// property objects stay local to it.
        /// </summary>
        public GroupListComponent()
        {
            // Any string-based lookup of this component kind has to match "GroupList" exactly.
            Name = "GroupList";
            // Six entries sit at this level, in this order: textStyle, three leaves, alternate,
            // then showSpeechTimerColor. All four leaves set GroupName to an empty string. Code
            // that picks entries by position rather than by Name depends on this order.
            Properties = new List<SignageComponentProperty>{
                new SignageComponentProperty {
                    // This group has the same fifteen children as AgendaList's textStyle, but
                    // titleAlignment comes second, directly after detailAlignment. A reader that
                    // selects children by index therefore gets different settings here than in
                    // AgendaList.
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // backgroundColor defaults to an empty string, while text colours such
                            // as detailColor and titleColor default to "#000000". An empty colour
                            // is therefore a value that consumers of this tree meet by default.
                            Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"left", "right", "center"})
                        },
                        new SignageComponentProperty {
                            Name = "titleAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration",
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
                    Name = "highlightCurrentGroup", GroupName = "", DefaultValue = "true", Type = "Boolean"
                },
                new SignageComponentProperty {
                    Name = "speeachTimerPerGroup", GroupName = "", DefaultValue = "true", Type = "Boolean"
                },
                new SignageComponentProperty {
                    Name = "warningColor", GroupName = "", DefaultValue = "#E04545", Type = "String"
                },
                new SignageComponentProperty {
                    Name = "alternate", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Row colours default to "#FFFFFF" and "#E2E2E2", the same pair
                            // AgendaList uses, held as plain "String" values.
                            Name = "alternateColorRow1", GroupName = "alternate", DefaultValue = "#FFFFFF", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "alternateColorRow2", GroupName = "", DefaultValue = "#E2E2E2", Type = "String"
                        }
                    }
                },
                new SignageComponentProperty {
                    Name = "showSpeechTimerColor", GroupName = "", DefaultValue = "true", Type = "Boolean"
                }
            };
        }
    }
}
