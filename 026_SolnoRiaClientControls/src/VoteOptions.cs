/*
 * Turns a voting agenda item into multi-line text, one line per option that has a choice, each
 * prefixed by the bracketed description VotingOptionFactory gives for that choice.
 */
using System;
using System.Linq;
using System.Windows.Data;
using SolnoRia.ClientFramework.Model.Voting;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class VoteOptions : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string convert = "";
            var item = (VotingAgendaItem)value;

			if (item.VotingOptions == null)
			{
				return "";
			}

			// The list is indexed by OptionChoice, so a choice outside its range throws, as does a
			// null NrOfVotingOption.
			var desc = VotingOptionFactory.GetAvailableOptionDescs(item.NrOfVotingOption.Value).Select(o => o.OptionDesc).ToList();

			for (int i = 0; i < item.VotingOptions.Count; i++)
			{
				VotingOption option = item.VotingOptions[i];
                if (option.OptionChoice == null) continue;
				string line = "[" + desc[option.OptionChoice.Value] + "]  " + option.Description;
                convert += line;

				// This test uses the raw index, so a last option skipped for a null choice leaves
				// a trailing newline.
				if (i != item.VotingOptions.Count - 1)
				{
					convert += Environment.NewLine;
				}
			}

            return convert;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
