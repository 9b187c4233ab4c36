/*
 * Sets up the SynopticForDiscussion component's default settings tree in its constructor. Besides
 * a six-entry textStyle group, it has a mirror group, a viewingOptions group and a top-level
 * showSpeechTimerColor switch. The mirror group holds isMirror, which is off by default, and
 * mirrorModel, which is horizontally or vertically. The viewingOptions group holds five Boolean
 * switches. Children of mirror and viewingOptions set no GroupName, so their grouping is expressed
 * only by the SubProperties list that contains them.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <inheritdoc />
    /// <summary>
    /// Configuration struct for the SynopticForDiscussion Component
    /// </summary>
    public class SynopticForDiscussionComponent : SignageComponent
    {
        /// <summary>
        /// Builds a new tree on each construction, so instances do not share property objects.
        /// </summary>
        public SynopticForDiscussionComponent()
        {
            // Sets "SynopticForDiscussion" as the exact Name string for this component kind.
            Name = "SynopticForDiscussion";
            // Four entries sit at this level: textStyle, mirror, viewingOptions and
            // showSpeechTimerColor, the last defaulting to "true".
            Properties = new List<SignageComponentProperty>{
                new SignageComponentProperty {
                    // The six children cover detail text only: alignment, background colour, font,
                    // size, colour and weight.
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Alignment defaults to "left" out of three choices. The font is
                            // "Arial", the size is "20", the colour is "#000000" and the weight is
                            // "Normal".
                            Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"left", "right", "center"})
                        },
                        new SignageComponentProperty {
                            Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = "string"
                        },
                        new SignageComponentProperty {
                            Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = "number"
                        },
                        new SignageComponentProperty {
                            Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"Bold", "Normal", "Italic"})
                        }
                    }
                },
                new SignageComponentProperty {
                    Name = "mirror", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // The mirror settings default to isMirror "false" and mirrorModel
                            // "horizontally". mirrorModel's only allowed values are horizontally
                            // and vertically.
                            Name = "isMirror", Type = "Boolean", DefaultValue = "false"
                        },
                        new SignageComponentProperty {
                            Name = "mirrorModel", Type = "Enumeration", PossibleValues = new List<string>(new [] { "horizontally", "vertically" }),
                            DefaultValue = "horizontally"
                        }
                    }
                },
                new SignageComponentProperty {
                    Name = "viewingOptions", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Of the five view switches, showBadges and showDelegateNames default
                            // to "true", while showLabel, showSeatId and showGroupNames default to
                            // "false".
                            Name = "showBadges", Type = "Boolean", DefaultValue = "true"
                        },
                        new SignageComponentProperty {
                            Name = "showLabel", Type = "Boolean", DefaultValue = "false"
                        },
                        new SignageComponentProperty {
                            Name = "showSeatId", Type = "Boolean", DefaultValue = "false"
                        },
                        new SignageComponentProperty {
                            Name = "showDelegateNames", Type = "Boolean", DefaultValue = "true"
                        },
                        new SignageComponentProperty {
                            Name = "showGroupNames", Type = "Boolean", DefaultValue = "false"
                        }
                    }
                },
                new SignageComponentProperty {
                    Name = "showSpeechTimerColor", Type = "Boolean", DefaultValue = "true"
                }
            };
        }
    }
}
