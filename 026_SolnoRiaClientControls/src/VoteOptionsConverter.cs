/*
 * Builds localized summary text for a voting agenda item, resolving every string through
 * LocTextExtension on each call. VoteOptionsConverter maps the number of voting options to a
 * single title. SecretOptionConverter joins an overall-result setting line with an
 * individual-result setting and optional operator and signage notes. Both read the item by direct
 * cast and return an empty string when its VotingOptions is null. Neither converts back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using SolnoRia.ClientFramework.Model.Voting;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// A null value makes item null, so the VotingOptions access throws; a value of another type
    /// fails the cast. Neither case is caught here.
    /// </summary>
    public class VoteOptionsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string convert = "";
            var item = (VotingAgendaItem)value;
          
            if (item.VotingOptions == null)
            {
                return "";
            }

            // The four count checks are separate ifs, but each count matches at most one of them,
            // so convert is assigned at most once. Example: three options give the V1o3 text,
            // while one option, or six, leave the empty string.
            if (item.VotingOptions.Count == 2)
            {
                string titleText;
                var titleTextExtension = new LocTextExtension("Localization:Clients:V1o2");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                convert = titleText;
            }

            if (item.VotingOptions.Count == 3)
            {
                string titleText;
                var titleTextExtension = new LocTextExtension("Localization:Clients:V1o3");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                convert = titleText;
            }

            if (item.VotingOptions.Count == 4)
            {
                string titleText;
                var titleTextExtension = new LocTextExtension("Localization:Clients:V1o4");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                convert = titleText;
            }

            if (item.VotingOptions.Count == 5)
            {
                string titleText;
                var titleTextExtension = new LocTextExtension("Localization:Clients:V1o5");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                convert = titleText;
            }

            return convert;
        }

        /// <summary>
        /// Bindings using these converters must be one-way, since any write-back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Output is an optional overall line followed by the individual part. Example: overall 2 and
    /// individual 3 with only the operator flag set give the OverallResultLevel text, three spaces,
    /// the Title2 text and a newline. Then come the IndividualResultLevel text, one space, the
    /// Title3 text, a comma and space, and the OperatorIndication text.
    /// </summary>
    public class SecretOptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string convert = "";
            var item = (VotingAgendaItem)value;

            // Only this null check touches VotingOptions; the text itself comes from the result
            // settings, so an item with an empty but non-null options list still gets a summary.
            if (item.VotingOptions == null)
            {
                return "";
            }

            string titleText1;
            string secretOption;

            // Values 1 to 4 each choose their matching OverallVotingResultSettingTitle key; any
            // other value adds no overall line and no newline.
            if (item.SeeOverallVoteResultOption == 1)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:OverallResultLevel");
                // secretOption is reused later for the IndividualResultLevel label; each block
                // assigns it before use, so nothing carries over between sections.
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle1");
                titleTextExtension.ResolveLocalizedValue(out titleText1);
                // The trailing newline puts the individual part on its own line; if the individual
                // setting is out of range, the result ends with this newline.
                convert += secretOption + "   " + titleText1 + Environment.NewLine;
            }

            if (item.SeeOverallVoteResultOption == 2)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:OverallResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle2");
                titleTextExtension.ResolveLocalizedValue(out titleText1);
                convert += secretOption + "   " + titleText1 + Environment.NewLine;
            }

            if (item.SeeOverallVoteResultOption == 3)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:OverallResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle3");
                titleTextExtension.ResolveLocalizedValue(out titleText1);
                convert += secretOption + "   " + titleText1 + Environment.NewLine;
            }

            if (item.SeeOverallVoteResultOption == 4)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:OverallResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle4");
                titleTextExtension.ResolveLocalizedValue(out titleText1);
                convert += secretOption + "   " + titleText1 + Environment.NewLine;
            }

            string titleText;
            // The individual levels are independent ifs over one value, so only one block runs.
            // Levels 1 to 3 may add both the operator and signage notes, level 4 only the signage
            // note, and level 5 neither.
            if (item.SeeIndividualVoteResultOption == 1)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:IndividualResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle1");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                convert += secretOption + " " + titleText;
                // GetValueOrDefault treats a null flag as false, so no note is added.
                if (item.IsOperatorIndicate.GetValueOrDefault())
                {
                    string operatorIndication;
                    var operatorIndicationTextExtension = new LocTextExtension("Localization:Clients:OperatorIndication");
                    operatorIndicationTextExtension.ResolveLocalizedValue(out operatorIndication);
                    // Each note is appended with a leading comma and space, so with both flags the
                    // text reads title, then operator note, then signage note, comma-separated in
                    // that order.
                    convert += ", " + operatorIndication;
                }

                if (item.IsSignageIndicate.GetValueOrDefault())
                {
                    string signageIndication;
                    var signageIndicationTextExtension = new LocTextExtension("Localization:Clients:SignageIndication");
                    signageIndicationTextExtension.ResolveLocalizedValue(out signageIndication);
                    convert += ", " + signageIndication;
                }
            }

            // Level 2 produces the same layout as level 1, differing only in the
            // IndividualVotingResultSettingTitle2 key, and level 3 below does likewise.
            if (item.SeeIndividualVoteResultOption == 2)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:IndividualResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle2");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                convert += secretOption + " " + titleText;
                if (item.IsOperatorIndicate.GetValueOrDefault())
                {
                    string operatorIndication;
                    var operatorIndicationTextExtension = new LocTextExtension("Localization:Clients:OperatorIndication");
                    operatorIndicationTextExtension.ResolveLocalizedValue(out operatorIndication);
                    convert += ", " + operatorIndication;
                }

                if (item.IsSignageIndicate.GetValueOrDefault())
                {
                    string signageIndication;
                    var signageIndicationTextExtension = new LocTextExtension("Localization:Clients:SignageIndication");
                    signageIndicationTextExtension.ResolveLocalizedValue(out signageIndication);
                    convert += ", " + signageIndication;
                }
            }

            if (item.SeeIndividualVoteResultOption == 3)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:IndividualResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle3");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                convert += secretOption + " " + titleText;
                if (item.IsOperatorIndicate.GetValueOrDefault())
                {
                    string operatorIndication;
                    var operatorIndicationTextExtension = new LocTextExtension("Localization:Clients:OperatorIndication");
                    operatorIndicationTextExtension.ResolveLocalizedValue(out operatorIndication);
                    convert += ", " + operatorIndication;
                }

                if (item.IsSignageIndicate.GetValueOrDefault())
                {
                    string signageIndication;
                    var signageIndicationTextExtension = new LocTextExtension("Localization:Clients:SignageIndication");
                    signageIndicationTextExtension.ResolveLocalizedValue(out signageIndication);
                    convert += ", " + signageIndication;
                }
            }

            if (item.SeeIndividualVoteResultOption == 4)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:IndividualResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle4");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                // Level 4 does not look at IsOperatorIndicate; only the signage flag can add a
                // note.
                convert += secretOption + " " + titleText;

                if (item.IsSignageIndicate.GetValueOrDefault())
                {
                    string signageIndication;
                    var signageIndicationTextExtension = new LocTextExtension("Localization:Clients:SignageIndication");
                    signageIndicationTextExtension.ResolveLocalizedValue(out signageIndication);
                    convert += ", " + signageIndication;
                }
            }

            if (item.SeeIndividualVoteResultOption == 5)
            {
                var titleTextExtension1 = new LocTextExtension("Localization:Clients:IndividualResultLevel");
                titleTextExtension1.ResolveLocalizedValue(out secretOption);
                var titleTextExtension = new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle5");
                titleTextExtension.ResolveLocalizedValue(out titleText);
                // Level 5 ignores both indication flags.
                convert += secretOption + " " + titleText;
            }

            // Empty when neither setting is in range; no newline follows the individual part.
            return convert;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
