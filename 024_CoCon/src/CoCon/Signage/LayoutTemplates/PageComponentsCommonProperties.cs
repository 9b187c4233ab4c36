/*
 * Produces the default property set attached to each component in the layout templates here. Each
 * call returns a new list of SignagePropertyValue entries. Values are held as strings such as
 * "true", "32" or "#EEEEEF". Grouped settings (textStyle, mirror, alternate, viewingOptions) are
 * nested under SubValues instead of Value. Every template component calls the factory in its own
 * initializer, so no two components share a list.
 */
using CoCon.Signage.Models;
using System.Collections.Generic;

namespace CoCon.Signage.LayoutTemplates
{
    /// <summary>
    /// This type holds no fields. Its factory is static, so callers never create an instance.
    /// </summary>
    public class PageComponentsCommonProperties
    {
        /// <summary>
        /// The list is built afresh on each call instead of being cached, so a caller can change
        /// entries for one component without affecting another. Property names appear exactly as
        /// written, including "speeachTimerPerGroup" and "delegateStatefilter". Renaming an entry
        /// here changes that key in every component list that templates build from this method.
        /// </summary>
        public static List<SignagePropertyValue> CreateAllPageComponentsCommonProperties()
        {
            // Entries that carry SubValues leave Value unassigned and keep their settings one
            // level down. For example, textStyle holds fourteen entries, including titleSize "32"
            // and detailSize "13". The "title" entry is the only one given an explicit null Value.
            // Numbers such as synopticId "0" and speakerColumn "1" are strings too, so any
            // consumer that needs a number has to parse the text.
            return new List<SignagePropertyValue>()
            {
new SignagePropertyValue() { PropertyName = "textStyle", SubValues = new List<SignagePropertyValue>
{
    new SignagePropertyValue() { PropertyName = "showTitle", Value = "true" },
    new SignagePropertyValue() { PropertyName = "titleBackground", Value = "#EEEEEF" },
    new SignagePropertyValue() { PropertyName = "title", Value = null },
    new SignagePropertyValue() { PropertyName = "titleFont", Value = "Arial" },
    new SignagePropertyValue() { PropertyName = "titleSize", Value = "32" },
    new SignagePropertyValue() { PropertyName = "detailFont", Value = "Arial" },
    new SignagePropertyValue() { PropertyName = "detailSize", Value = "13" },
    new SignagePropertyValue() { PropertyName = "titleColor", Value = "#000000" },
    new SignagePropertyValue() { PropertyName = "detailColor", Value = "#282C2E" },
    new SignagePropertyValue() { PropertyName = "titleAlignment", Value = "left" },
    new SignagePropertyValue() { PropertyName = "detailAlignment", Value = "left" },
    new SignagePropertyValue() { PropertyName = "detailBold", Value = "Normal" },
    new SignagePropertyValue() { PropertyName = "titleBold", Value = "Normal" },
    new SignagePropertyValue() { PropertyName = "detailShowGrid", Value = "true" }
} },
new SignagePropertyValue() { PropertyName = "backgroundColor", Value = "" },
new SignagePropertyValue() { PropertyName = "mirror", SubValues = new List<SignagePropertyValue>
{
    new SignagePropertyValue() { PropertyName = "isMirror", Value = "false" },
    new SignagePropertyValue() { PropertyName = "mirrorModel", Value = "horizontally" }
}},
new SignagePropertyValue() { PropertyName = "alternate", SubValues = new List<SignagePropertyValue>
{
new SignagePropertyValue() { PropertyName = "alternateColorRow1", Value = "#F8F8F8" },
new SignagePropertyValue() { PropertyName = "alternateColorRow2", Value = "#E2E2E2" }
}},
new SignagePropertyValue() { PropertyName = "imageResourceId", Value = "" },
new SignagePropertyValue() { PropertyName = "timeFormat", Value = "AM/PM" },
new SignagePropertyValue() { PropertyName = "scrollDirection", Value = "left" },
new SignagePropertyValue() { PropertyName = "dateFormat", Value = "yearFirst" },
new SignagePropertyValue() { PropertyName = "textString", Value = ""},
new SignagePropertyValue() { PropertyName = "scrollTextString", Value = ""},
new SignagePropertyValue() { PropertyName = "highlightActiveAgenda", Value = "true" },
new SignagePropertyValue() { PropertyName = "showAgendaType", Value = "true" },
new SignagePropertyValue() { PropertyName = "listView", Value = "true" },
new SignagePropertyValue() { PropertyName = "showSequenceNumbers", Value = "true" },
new SignagePropertyValue() { PropertyName = "speeachTimerPerGroup", Value = "true" },
new SignagePropertyValue() { PropertyName = "warningColor", Value = "#E04545" },
new SignagePropertyValue() { PropertyName = "highlightCurrentGroup", Value = "true" },
new SignagePropertyValue() { PropertyName = "highlightCurrentSpeaker", Value = "true" },

new SignagePropertyValue() { PropertyName = "speeachTimerPerDelegate", Value = "true" },

new SignagePropertyValue() { PropertyName = "showAgendaType", Value = "true" },
new SignagePropertyValue() { PropertyName = "listView", Value = "true" },
new SignagePropertyValue() { PropertyName = "showSequenceNumbers", Value = "true" },
new SignagePropertyValue() { PropertyName = "showPercentage", Value = "false"},
new SignagePropertyValue() { PropertyName = "showAbsoluteValues", Value = "true"},
new SignagePropertyValue() { PropertyName = "viewingOptions", SubValues = new List<SignagePropertyValue>
    {
        new SignagePropertyValue() { PropertyName = "showBadges", Value = "true" },
        new SignagePropertyValue() { PropertyName = "showLabel", Value = "false" },
        new SignagePropertyValue() { PropertyName = "showSeatId", Value = "false" },
        new SignagePropertyValue() { PropertyName = "showDelegateNames", Value = "true" },
        new SignagePropertyValue() { PropertyName = "showGroupNames", Value = "false" },
        new SignagePropertyValue() { PropertyName = "votingResult", Value = "true" }
    }
},
new SignagePropertyValue() { PropertyName = "showSeatedState", Value = "true" },
new SignagePropertyValue() { PropertyName = "showDelegateImage", Value = "false" },
new SignagePropertyValue() { PropertyName = "seatedColor", Value = "#A9ABAB" },
new SignagePropertyValue() { PropertyName = "unseatedColor", Value = "#A6CF39" },
new SignagePropertyValue() { PropertyName = "nameOrder", Value = "FirstnameLastname" },
new SignagePropertyValue() { PropertyName = "delegateStatefilter", Value = "All" },

new SignagePropertyValue() { PropertyName = "synopticId", Value = "0" },
new SignagePropertyValue() { PropertyName = "autoRotation", Value = "true" },
new SignagePropertyValue() { PropertyName = "showSpeechTimerColor", Value = "true" },
new SignagePropertyValue() { PropertyName = "showDelegateType", Value = "true" },
new SignagePropertyValue() { PropertyName = "speakerColumn", Value = "1" },
new SignagePropertyValue() { PropertyName = "requestColumn", Value = "1" }
            };
        }
    }
}
