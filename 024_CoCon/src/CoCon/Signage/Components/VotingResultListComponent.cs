/*
 * Defines the VotingResultList sign element as data. The constructor adds a single top-level
 * entry, a textStyle group, so all settings sit under it. Its fifteen children style detail text
 * and a title, set the title's visibility, caption and background, and switch the grid on by
 * default. The set and order match VotingEntitleList entry for entry, with every default held as a
 * string interpreted by its Type.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class VotingResultListComponent : SignageComponent
    {
        /// <summary>
        /// base() runs before Name and Properties are assigned, so these values replace anything
        /// set there.
        /// </summary>
        public VotingResultListComponent() : base()
        {
            Name = "VotingResultList";
            // The list holds one item; the trailing comma after the group is valid C# and adds
            // nothing.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // Every child names "textStyle" as its GroupName, so renaming the group means
                    // editing all fifteen. Choice defaults "left" and "Normal" each sit in their
                    // PossibleValues, and the detailAlignment literal "Enumeration" equals the
                    // enum's ToString() text.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                    new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"} },
                        new SignageComponentProperty(){ Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = SignageComponentPropertyType.Number.ToString()},
                        new SignageComponentProperty(){ Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = SignageComponentPropertyType.Enumeration.ToString(),PossibleValues = new List<string>(){"Bold", "Normal", "Italic"}},
                        new SignageComponentProperty(){ Name = "titleAlignment", GroupName = "textStyle", DefaultValue = "left", Type = SignageComponentPropertyType.Enumeration.ToString(), PossibleValues = new List<string>(){"left", "right", "center"} },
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
            };
        }
    }
}
