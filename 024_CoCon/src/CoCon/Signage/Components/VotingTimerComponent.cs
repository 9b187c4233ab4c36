/*
 * Defines the VotingTimer sign element as data. It has a textStyle group of fourteen styling
 * entries, the same set and order as VotingInidividualResultList, with no grid switch. Beside it
 * is one top-level Boolean, showSpeechTimerColor, defaulting to "true" with GroupName "". Every
 * default is held as text whose meaning follows its Type string, such as titleSize "32" typed
 * Number.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class VotingTimerComponent : SignageComponent
    {
        /// <summary>
        /// base() runs first, so the Name and Properties set below override whatever it assigned.
        /// </summary>
        public VotingTimerComponent() : base()
        {
            Name = "VotingTimer";
            // A fresh list and fresh property objects are built per instance, so editing one
            // timer's settings does not reach another.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // Each child repeats "textStyle" as its GroupName, so renaming the group means
                    // editing all fourteen. Choice defaults such as "left" and "Normal" are each
                    // one of their PossibleValues.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                        new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"} },
                        new SignageComponentProperty(){ Name = "titleAlignment", GroupName = "textStyle", DefaultValue = "left", Type = SignageComponentPropertyType.Enumeration.ToString(), PossibleValues = new List<string>(){"left", "right", "center"} },
                        new SignageComponentProperty(){ Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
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
                    }
                },
                new SignageComponentProperty(){ Name = "showSpeechTimerColor", GroupName = "", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()},
            };
        }
    }
}
