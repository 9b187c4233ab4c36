/*
 * Turns a view model and a selected option index, supplied through a multi-binding, into that
 * option's description text for the active voting agenda item. Missing or wrongly typed inputs
 * produce an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model.Voting;

namespace SolnoRia.ClientControls.VotingResult
{
    public class VotingSymbolConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return string.Empty;
            }
            if (values.Count() < 2)
            {
                return string.Empty;
            }
            // values[0] must be the ClientViewModel and values[1] a boxed int. Any further values
            // are ignored.
            ClientViewModel clientViewModel = values[0] as ClientViewModel;
            if (clientViewModel == null)
            {
                return string.Empty;
            }

            //投票选项
            List<string> optionSymbols = VotingOptionFactory.GetAvailableOptionDescs(clientViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.NrOfVotingOption.Value).
                Select(o => o.OptionDesc).ToList();

            int? selectIndex = values[1] as int?;
            if (selectIndex == null)
            {
                return string.Empty;
            }
            // The index picks a position in the factory's list, so 0 is the first description. The
            // list indexer throws for an index outside the list.
            return optionSymbols[(int)selectIndex];
        }


        /// <summary>
        /// Only one-way conversion is supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
