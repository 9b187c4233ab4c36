/*
 * Defines the default settings of the ScrollText signage component; its constructor sets Name and
 * a three-entry Properties list. The textStyle group has six children and covers only detail text,
 * with no title settings. Two leaves hold the text to scroll, empty by default, and its direction,
 * "left" or "right".
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Declares only a constructor, which supplies the component's data.
    /// </summary>
    public class ScrollTextComponent : SignageComponent
    {
        /// <summary>
        /// Each call builds new property objects, so instances stay independent.
        /// </summary>
        public ScrollTextComponent()
        {
            // Sets "ScrollText" as the Name identifying this component kind.
            Name = "ScrollText";
            // There are three entries: textStyle, scrollTextString with default "", and
            // scrollDirection with default "left".
            Properties = new List<SignageComponentProperty>
            {
                new SignageComponentProperty
                {
                    // This group's six children all set GroupName "textStyle". They include
                    // backgroundColor, which defaults to an empty string.
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>()
                    {
                        new SignageComponentProperty()
                        {
                            // Alignment defaults to "left" out of left, right and center; the
                            // weight defaults to "Normal" out of Bold, Normal and Italic.
                            Name = "detailAlignment", GroupName="textStyle", DefaultValue = "left", Type = "Enumeration",
                            PossibleValues = new List<string>(new []{"left", "right", "center"})
                        },
                        new SignageComponentProperty()
                        {
                            Name = "backgroundColor", GroupName="textStyle", DefaultValue = "", Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailFont", GroupName="textStyle", DefaultValue = "Arial", Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailSize", GroupName="textStyle", DefaultValue = "20", Type = "Number"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailColor", GroupName="textStyle", DefaultValue = "#000000", Type = "String"
                        },
                        new SignageComponentProperty()
                        {
                            Name = "detailBold", GroupName="textStyle", DefaultValue = "Normal", Type = "Enumeration", 
                            PossibleValues = new List<string>(new []{"Bold", "Normal", "Italic"}) 
                        }
                    }
                },
                new SignageComponentProperty
                {
                    Name = "scrollTextString", DefaultValue = "", Type = "String"
                },
                new SignageComponentProperty
                {
                    Name = "scrollDirection", Type = "Enumeration",
                    PossibleValues = new List<string>(new[] {"left", "right"}),
                    DefaultValue = "left"
                }
            };
        }
    }
}
