/*
 * Defines the VotingEntitleList sign element as data. The constructor adds only one top-level
 * entry, a textStyle group, so every setting of this element lives under that group. Its fifteen
 * children cover detail text, title text, title visibility and caption, title background and a
 * grid switch, each tagged with GroupName "textStyle". Defaults are strings whose sense follows
 * Type: "true" for the Booleans, "20" and "32" for the Number sizes, and hex colour strings such
 * as "#000000" for colours.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class VotingEntitleListComponent : SignageComponent
    {
        /// <summary>
        /// base() runs before these assignments, so anything the base constructor put into Name or
        /// Properties is replaced.
        /// </summary>
        public VotingEntitleListComponent() :base()
        {
            Name = "VotingEntitleList";
            // The trailing comma after the group is allowed by C# collection initialisers and adds
            // no entry, so the list holds exactly one item.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // The first child's literal "Enumeration" matches
                    // SignageComponentPropertyType.Enumeration.ToString(), the form its siblings
                    // use, so renaming that enum member would leave the literal behind. Choice
                    // defaults "left" and "Normal" each appear in their PossibleValues.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                    new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"}},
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
