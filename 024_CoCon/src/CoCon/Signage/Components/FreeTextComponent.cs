/*
 * Defines the free-text sign element as data: the constructor names it and lists its settings.
 * These are a textStyle group of six styling entries and a top-level textString whose default is
 * an empty string. Each setting records its type as the text of a SignageComponentPropertyType
 * member, and numbers and colours are stored as strings too.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class FreeTextComponent : SignageComponent
    {
        public FreeTextComponent():base()
        {
            Name = "FreeText";
            // This is assigned after base() has run, so it replaces any settings the base
            // constructor may have set, and every instance gets fresh objects.
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty()
                {
                    // The group entry sets only its name and children. Styling values such as
                    // detailSize "20" live on the children, typed Number but kept as text.
                    Name = "textStyle",
                    SubProperties = new List<SignageComponentProperty>(){
                        new SignageComponentProperty(){ Name = "detailAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration", PossibleValues = new List<string>(){"left", "right", "center"} },
                        new SignageComponentProperty(){ Name = "backgroundColor", GroupName = "textStyle", DefaultValue = "", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailFont", GroupName = "textStyle", DefaultValue = "Arial", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailSize", GroupName = "textStyle", DefaultValue = "20", Type = SignageComponentPropertyType.Number.ToString()},
                        new SignageComponentProperty(){ Name = "detailColor", GroupName = "textStyle", DefaultValue = "#000000", Type = SignageComponentPropertyType.String.ToString()},
                        new SignageComponentProperty(){ Name = "detailBold", GroupName = "textStyle", DefaultValue = "Normal", Type = SignageComponentPropertyType.Enumeration.ToString(), PossibleValues = new List<string>(){"Bold", "Normal", "Italic"} },
                   }
                },
                new SignageComponentProperty(){Name="textString", DefaultValue="", Type = SignageComponentPropertyType.String.ToString() }
            };

        }
    }
}
