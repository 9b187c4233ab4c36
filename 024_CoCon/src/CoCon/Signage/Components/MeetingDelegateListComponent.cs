/*
 * Builds the MeetingDelegateList signage component's default settings. The constructor sets the
 * inherited Name and fills Properties with a textStyle group plus six top-level leaves. Those
 * leaves cover whether the seated state and a delegate image are shown, separate colours for
 * seated and unseated delegates, the order in which first and last names are written, and a filter
 * on seated state. All defaults, booleans and colours included, are string literals, and each
 * carries a Type tag telling a reader how to interpret it.
 */
using System.Collections.Generic;
using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Declares nothing beyond its constructor. All it adds to SignageComponent is the data placed
    /// in Name and Properties.
    /// </summary>
    public class MeetingDelegateListComponent : SignageComponent
    {
        /// <summary>
        /// Creates new list and property objects on each call, so instances do not share any
        /// property object.
        /// </summary>
        public MeetingDelegateListComponent()
        {
            // Sets "MeetingDelegateList" as the Name, the one identifier this class assigns for
            // its component kind.
            Name = "MeetingDelegateList";
            // Seven entries sit at this level: textStyle, then showSeatedState "true",
            // showDelegateImage "false", seatedColor "#A9ABAB", unseatedColor "#A6CF39", nameOrder
            // and delegateStatefilter. Their order is fixed by this initializer.
            Properties = new List<SignageComponentProperty>
            {
                new SignageComponentProperty
                {
                    // The fifteen children have the same names and order as AgendaList's textStyle
                    // group. Each one carries GroupName "textStyle", which ties it back to this
                    // node.
                    Name = "textStyle", SubProperties = new List<SignageComponentProperty>()
                    {
                        new SignageComponentProperty()
                        {
                            // Every Enumeration in this tree takes its default from its own
                            // PossibleValues. Here that is "left". Further down, nameOrder uses
                            // "FirstnameLastname" out of FirstnameLastname and LastnameFirstname,
                            // and delegateStatefilter uses "All" out of All, Seated and Unseated.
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
                        },
                        new SignageComponentProperty() {
                            Name = "titleAlignment", GroupName = "textStyle", DefaultValue = "left", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"left", "right", "center"})
                        },
                        new SignageComponentProperty {
                            Name = "titleFont", GroupName = "textStyle", DefaultValue = "Arial", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "titleSize", GroupName = "textStyle", DefaultValue = "32", Type = "Number"
                        },
                        new SignageComponentProperty {
                            Name = "titleColor", GroupName = "textStyle", DefaultValue = "#000000", Type = "String"
                        },
                        new SignageComponentProperty {
                            Name = "TitleBold", GroupName = "textStyle", DefaultValue = "Normal", Type = "Enumeration",
                            PossibleValues = new List<string>(new[] {"Bold", "Normal", "Italic"})
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "showTitle", GroupName = "textStyle", DefaultValue = "true", Type = "Boolean"
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "title", GroupName = "textStyle", DefaultValue = "", Type = "String"
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "titleBackground", GroupName = "textStyle", DefaultValue = "#EEEEEF", Type = "String"
                        },
                        new SignageComponentProperty() 
                        {
                            Name = "detailShowGrid", GroupName = "textStyle", DefaultValue = "true", Type = "Boolean"
                        }
                    }
                },
                new SignageComponentProperty
                {
                    Name = "showSeatedState", DefaultValue = "true", Type = "Boolean"
                },
                new SignageComponentProperty
                {
                    Name = "showDelegateImage", DefaultValue = "false", Type = "Boolean"
                },
                new SignageComponentProperty
                {
                    Name = "seatedColor", DefaultValue = "#A9ABAB", Type = "String"
                },
                new SignageComponentProperty
                {
                    Name = "unseatedColor", DefaultValue = "#A6CF39", Type = "String"
                },
                new SignageComponentProperty
                {
                    Name="nameOrder", Type = "Enumeration",
                    PossibleValues = new List<string>(new[] {"FirstnameLastname", "LastnameFirstname"}),
                    DefaultValue = "FirstnameLastname"
                },
                new SignageComponentProperty
                {
                    Name="delegateStatefilter", Type = "Enumeration",
                    PossibleValues = new List<string>(new[] {"All", "Seated", "Unseated" }),
                    DefaultValue = "All"
                }
            };
        }
    }
}
