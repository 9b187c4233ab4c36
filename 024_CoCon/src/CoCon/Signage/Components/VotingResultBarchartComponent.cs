/*
 * Defines the VotingResultBarchart sign element as data: a textStyle group of six styling settings
 * plus two top-level Booleans. showPercentage defaults to "false" and showAbsoluteValues to
 * "true". The settings match the VotingResultPiechart element entry for entry, so a change meant
 * for both must be made in each.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class VotingResultBarchartComponent : SignageComponent
    {
        public VotingResultBarchartComponent() : base()
        {
            Name = "VotingResultBarchart";
            // The Booleans here set Type before DefaultValue and leave GroupName unset; the order
            // inside an object initialiser does not change the result.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // Children carry GroupName "textStyle". The first uses the literal
                    // "Enumeration", which equals the enum's ToString() text.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                    new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"}},
                        new SignageComponentProperty(){ Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = SignageComponentPropertyType.Number.ToString()},
                        new SignageComponentProperty(){ Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = SignageComponentPropertyType.Enumeration.ToString(),PossibleValues = new List<string>(){"Bold", "Normal", "Italic"}}
                   }
                },
                new SignageComponentProperty(){ Name = "showPercentage", Type=SignageComponentPropertyType.Boolean.ToString(), DefaultValue="false"},
                new SignageComponentProperty(){ Name = "showAbsoluteValues", Type=SignageComponentPropertyType.Boolean.ToString(), DefaultValue="true"},
            };
        }
    }
}
