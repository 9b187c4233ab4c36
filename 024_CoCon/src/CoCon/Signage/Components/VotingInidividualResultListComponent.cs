/*
 * Defines the VotingInidividualResultList sign element as data. Its settings tree has a textStyle
 * group of fourteen styling entries plus two top-level settings. The first, groupOption, is a
 * choice among "None", "VoteOption" and "UserGroup"; the second, autoRotation, is a Boolean
 * defaulting to "true". The group has no detailShowGrid entry, which the VotingEntitleList,
 * VotingResultList and SpeakerList groups include.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class VotingInidividualResultListComponent : SignageComponent
    {
        /// <summary>
        /// base() runs first, so the assignments below replace anything it set on Name or
        /// Properties.
        /// </summary>
        public VotingInidividualResultListComponent() : base()
        {
            Name = "VotingInidividualResultList";
            // The two top-level entries leave GroupName unset, so it keeps whatever default
            // SignageComponentProperty gives it. groupOption defaults to "VoteOption", which is
            // one of its three PossibleValues.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // Each child repeats the group's Name as its GroupName, so renaming the group
                    // means changing all fourteen children as well.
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
                new SignageComponentProperty(){ Name = "groupOption", DefaultValue = "VoteOption", Type = SignageComponentPropertyType.Enumeration.ToString(), PossibleValues=new List<string>() {"None", "VoteOption", "UserGroup"}},
                new SignageComponentProperty(){ Name = "autoRotation", DefaultValue = "true", Type = SignageComponentPropertyType.Boolean.ToString()}
            };
        }
    }
}
