/*
 * Defines the meeting-title sign element as data under the name "MeetingName". It has a textStyle
 * group of six styling settings plus a top-level Boolean, showSpeechTimerColor, that defaults to
 * "true". Booleans are kept as text strings like every other default here, and their Type string
 * comes from SignageComponentPropertyType.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class MeetingTitleComponent : SignageComponent
    {
        public MeetingTitleComponent():base()
        {
            Name = "MeetingName";
            // Top-level settings carry GroupName "" because they belong to no group, while grouped
            // children name their group.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // The first child uses the literal "Enumeration" while its siblings call
                    // ToString() on the enum. Both give the same text, so renaming that enum
                    // member would leave this one entry out of step.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                        new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"} },
                        new SignageComponentProperty(){ Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = SignageComponentPropertyType.Number.ToString()},
                        new SignageComponentProperty(){ Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = SignageComponentPropertyType.Enumeration.ToString(),PossibleValues = new List<string>(){"Bold", "Normal", "Italic"} }
                    }
                },
                new SignageComponentProperty(){ Name = "showSpeechTimerColor", GroupName = "", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
            };
        }
    }
}
