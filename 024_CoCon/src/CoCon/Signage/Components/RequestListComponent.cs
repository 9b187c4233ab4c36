/*
 * Declares the RequestList signage component's default settings. The constructor names the
 * component and builds a two-group tree, textStyle and alternate, with no top-level leaves. Its
 * structure and child order match ReplyList's. The one different default is detailColor, which is
 * white "#FFFFFF", while titleColor stays "#000000". As elsewhere, every value is a string literal
 * paired with a Type tag.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Adds no members besides its constructor to SignageComponent.
    /// </summary>
    public class RequestListComponent : SignageComponent
    {
        /// <summary>
        /// Creates a fresh tree per instance, so changing one RequestListComponent's settings
        /// leaves other instances unchanged.
        /// </summary>
        public RequestListComponent()
        {
            // Sets "RequestList" as the exact-case Name for this component kind.
            Name = "RequestList";
            // Two grouping entries sit at this level, textStyle and alternate, so all leaf
            // settings are nested one level down.
            Properties = new List<SignageComponentProperty>{
                new SignageComponentProperty {
                    // The fifteen children carry GroupName "textStyle", with titleAlignment placed
                    // second as in GroupList and ReplyList.
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Alignment choices are left, right and center, defaulting to "left".
                            // Detail text here is "20" units in Arial and defaults to "#FFFFFF",
                            // unlike the "#000000" title colour.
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
                            Name = "detailColor", GroupName = "textStyle", DefaultValue = "#FFFFFF", Type = "String"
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
                    Name = "alternate", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Row colours default to "#FFFFFF" and "#E2E2E2", stored as hex
                            // strings.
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
