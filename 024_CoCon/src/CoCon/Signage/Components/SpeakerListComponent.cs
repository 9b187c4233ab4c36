/*
 * Defines the speaker-list sign element as data: the constructor names it "SpeakerList" and builds
 * a settings tree. A textStyle group holds fifteen entries for detail text, a title (font, size,
 * colour, weight, alignment, visibility, caption and background) and a grid switch. Beside it sit
 * four top-level Booleans, a warningColor defaulting to "#E04545" and an alternate group with two
 * row colours. Every default is stored as a string whatever its Type, so "32" for titleSize and
 * "true" for showTitle take their meaning from the Type string next to them.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Every property object is built inline, so the textStyle entries repeated across the element
    /// classes are separate copies, and a change to shared styling must be made in each class.
    /// </summary>
    public class SpeakerListComponent : SignageComponent
    {
        /// <summary>
        /// base() runs first, so the Name and Properties assigned below override whatever it set.
        /// </summary>
        public SpeakerListComponent() : base()
        {
            Name = "SpeakerList";
            // Settings here are nested at most two levels deep. Group entries such as textStyle
            // and alternate carry only a name and SubProperties, while leaf entries carry Type,
            // DefaultValue and, for choices, PossibleValues.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // Title defaults differ from detail defaults: titleSize starts at "32" against
                    // detailSize "20", and titleBackground has its own colour, "#EEEEEF". Each
                    // choice default, such as "left" or "Normal", is one of its PossibleValues.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                        new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"}},
                        new SignageComponentProperty(){ Name = "titleAlignment", GroupName = "textStyle", DefaultValue = "left", Type = SignageComponentPropertyType.Enumeration.ToString(), PossibleValues = new List<string>(){"left", "right", "center"} },
                        new SignageComponentProperty(){ Name = "backgroundColor", GroupName = "textStyle",  DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = SignageComponentPropertyType.Number.ToString()},
                        new SignageComponentProperty(){ Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = SignageComponentPropertyType.Enumeration.ToString(),PossibleValues = new List<string>(){"Bold", "Normal", "Italic"}},
                        new SignageComponentProperty(){ Name = "titleFont", GroupName = "textStyle", DefaultValue = "Arial", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "titleSize", GroupName = "textStyle", DefaultValue = "32", Type = SignageComponentPropertyType.Number.ToString()},
                        new SignageComponentProperty(){ Name = "titleColor", GroupName = "textStyle", DefaultValue = "#000000", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "TitleBold", GroupName = "textStyle", DefaultValue = "Normal", Type = SignageComponentPropertyType.Enumeration.ToString(), PossibleValues = new List<string>(){"Bold", "Normal", "Italic"} },
                        new SignageComponentProperty(){ Name = "showTitle", GroupName = "textStyle", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
                        new SignageComponentProperty(){ Name = "title", GroupName = "textStyle", DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "titleBackground", GroupName = "textStyle", DefaultValue = "#EEEEEF", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailShowGrid", GroupName = "textStyle", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
                    }
                },
                new SignageComponentProperty(){ Name = "highlightCurrentSpeaker", GroupName = "", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
                new SignageComponentProperty(){ Name = "speeachTimerPerDelegate", GroupName = "", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
                new SignageComponentProperty(){ Name = "warningColor", GroupName = "", DefaultValue = "#E04545", Type = SignageComponentPropertyType.String.ToString()},
                new SignageComponentProperty()
                {
                    Name="alternate",
                    SubProperties=new List<SignageComponentProperty>()
                    {
                        new SignageComponentProperty(){ Name = "alternateColorRow1", GroupName = "alternate", DefaultValue = "#FFFFFF", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "alternateColorRow2", GroupName = "", DefaultValue = "#E2E2E2", Type = SignageComponentPropertyType.String.ToString()},
                    }
                },
                new SignageComponentProperty(){ Name = "showSpeechTimerColor", GroupName = "", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
                new SignageComponentProperty(){ Name = "showDelegateType", GroupName = "", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
            };
        }
    }
}
