/*
 * Declares the configurable settings of the "CurrentAgenda" signage component as data. The
 * parameterless constructor fills the inherited Name and Properties with a fixed tree and does
 * nothing else. The tree has two top-level entries. The first is a "textStyle" group whose
 * SubProperties hold fourteen styling settings for the title and detail text. The second is a
 * standalone "showSpeechTimerColor" flag. Every default is written as a string whatever its
 * declared Type, so "20" stands for a Number and "true" for a Boolean, and each Enumeration
 * default is one of its own PossibleValues.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Current Agenda Component
    /// </summary>
    public class CurrentAgendaComponent : SignageComponent
    {
        /// <summary>
        /// Name-Constructor for CurrentAgenda component.
        /// </summary>
        public CurrentAgendaComponent()
        {
            // Name is the string key of this component. The other component classes set their own
            // keys, such as "CurrentSpeaker" or "Date", so reusing one of those strings here would
            // leave the two components indistinguishable by name.
            this.Name = "CurrentAgenda";
            // Properties is replaced with a new list on every construction, so each instance gets
            // its own tree of property objects. The list holds exactly two entries, the textStyle
            // group and the speech timer flag, and anything appended here becomes another
            // top-level setting beside them.
            this.Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty() {
                    // The group entry sets no Type, DefaultValue or GroupName; it only carries the
                    // SubProperties list. Each child repeats "textStyle" in its GroupName, so a
                    // child still names its group when read on its own. A new styling setting
                    // needs that same GroupName to match its siblings.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>() {
                        new SignageComponentProperty()
                        {
                            // Alignment defaults to "left", the first of the three PossibleValues,
                            // and titleAlignment repeats the same left/right/center choice. The
                            // Bold/Normal/Italic settings likewise default to "Normal". Colours
                            // such as detailColor "#000000" and titleBackground "#EEEEEF" are
                            // typed as plain String, so this declaration enforces no format on
                            // them. backgroundColor and title default to the empty string.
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
                        }
                    }
                },
                new SignageComponentProperty() {
                    Name = "showSpeechTimerColor",
                    GroupName = "",
                    DefaultValue = "true",
                    Type = "Boolean"
                }
            };
        }
    }
}
