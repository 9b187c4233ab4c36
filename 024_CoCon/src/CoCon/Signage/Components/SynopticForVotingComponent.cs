/*
 * Sets up the SynopticForVoting component's default settings tree in its constructor. It uses the
 * same textStyle, mirror and viewingOptions groups as SynopticForDiscussion. viewingOptions gains
 * a sixth switch, votingResult, which defaults to "true". The top level has no
 * showSpeechTimerColor. Children of mirror and viewingOptions set no GroupName; their
 * SubProperties list alone places them.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <inheritdoc />
    /// <summary>
    /// Configuration struct for the SynopticForVoting Component
    /// </summary>
    public class SynopticForVotingComponent : SignageComponent
    {
        /// <summary>
        /// Creates fresh list and property objects per instance, so settings changed on one
        /// instance stay there.
        /// </summary>
        public SynopticForVotingComponent()
        {
            // Sets "SynopticForVoting" as the exact-case Name for this component kind.
            Name = "SynopticForVoting";
            // Exactly three entries sit at this level, textStyle, mirror and viewingOptions, and
            // all of them are grouping nodes.
            Properties = new List<SignageComponentProperty>{
                new SignageComponentProperty {
                    // This group holds six detail-text children, all with GroupName "textStyle"
                    // and no title settings.
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty {
                            // Alignment defaults to "left" out of left, right and center; the
                            // weight defaults to "Normal".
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
                            // The mirror group defaults to isMirror "false" and mirrorModel
                            // "horizontally", chosen from horizontally and vertically.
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
                            // There are six Boolean switches in this group. showBadges,
                            // showDelegateNames and votingResult default to "true"; showLabel,
                            // showSeatId and showGroupNames default to "false".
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
                        },
                        new SignageComponentProperty {
                            Name = "votingResult", Type = "Boolean", DefaultValue = "true"
                        }
                    }
                }
            };
        }
    }
}
