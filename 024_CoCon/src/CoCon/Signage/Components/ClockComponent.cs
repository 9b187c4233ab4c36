/*
 * Describes the clock sign element as data: the constructor sets a name and builds a tree of
 * editable settings. Each setting has a type string, a default value held as text and, for choice
 * settings, a list of allowed values. A textStyle group holds six styling settings, and a
 * timeFormat choice sits beside it at the top level with "AM/PM" as its default.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class ClockComponent : SignageComponent
    {
        public ClockComponent():base()
        {
            Name = "Clock";
            // A new list is built on every construction, so each clock gets its own settings
            // objects and editing one instance's defaults leaves the others untouched.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // Each child repeats "textStyle" as its GroupName to tie it to this group, and
                    // each choice default stays within its PossibleValues, as "left" and "Normal"
                    // do.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                        new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"} },
                        new SignageComponentProperty(){ Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = SignageComponentPropertyType.Number.ToString()},
                        new SignageComponentProperty(){ Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = SignageComponentPropertyType.Enumeration.ToString(),PossibleValues = new List<string>(){"Bold", "Normal", "Italic"} },
                   }
                },
                new SignageComponentProperty(){ Name = "timeFormat", Type = SignageComponentPropertyType.Enumeration.ToString(), PossibleValues = new List<string>(){"AM/PM","24" }, DefaultValue ="AM/PM"}
            };
        }
    }
}
