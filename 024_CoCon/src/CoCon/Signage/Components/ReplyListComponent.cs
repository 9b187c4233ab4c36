/*
 * Gives the ReplyList signage component its default settings by filling the inherited Name and
 * Properties in the constructor. The tree has two top-level groups: textStyle with fifteen text
 * and title options, and alternate with two row colours. There are no standalone switches at the
 * top level. Each leaf stores its default as a string next to a Type tag, so sizes such as "20"
 * and "32" remain text until read.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Declares only a constructor; everything the class contributes is the data set there.
    /// </summary>
    public class ReplyListComponent : SignageComponent
    {
        /// <summary>
        /// Builds new list and property objects on each construction, so every instance can be
        /// edited independently.
        /// </summary>
        public ReplyListComponent()
        {
            // Name is compared as a string, so "ReplyList" has to match exactly, casing included,
            // under ordinary equality.
            Name = "ReplyList";
            // Only two entries sit at this level, and both are grouping nodes. Every actual
            // setting is therefore one level down, inside a SubProperties list.
            Properties = new List<SignageComponentProperty> {
                new SignageComponentProperty {
                    // The children follow GroupList's order, with titleAlignment second, and each
                    // carries GroupName "textStyle".
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // The default text style is left alignment and Arial, with detail size
                            // "20" and title size "32". Both text colours are black "#000000", the
                            // weights are "Normal", and the title background is "#EEEEEF".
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
                    Name = "alternate", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // The alternate group holds row colours "#FFFFFF" and "#E2E2E2" as
                            // strings typed "String".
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
