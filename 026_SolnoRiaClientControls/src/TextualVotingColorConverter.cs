/*
 * Chooses the colour for a voting result from seven bound values: the agenda item, the
 * assign-vote-station flag, a host name, a colour string, the application mode, the voting status
 * and defaultColor. The item's SeeIndividualVoteResultOption picks a rule set. Each rule returns
 * either the parsed colour string or defaultColor, and any case that matches no rule yields
 * Transparent. Transparent is also returned when the item is missing, the colour string is empty,
 * or any cast or parse throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class TextualVotingColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Color color = Colors.Transparent;
            
            try
            {
                VotingAgendaItem vai = values[0] as VotingAgendaItem;
                if (vai == null)
                    return color;
                
                bool IsUseAssignVoteStation = false;
                // DependencyProperty.UnsetValue arrives while a source is unresolved. Without this
                // check the bool cast would throw, and the whole result would fall to Transparent.
                if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                {
                    IsUseAssignVoteStation = (bool)values[1];
                }

                string hostname = "";
                if (values[2] != null)
                {
                    hostname = values[2].ToString();
                }

                string colorString = "";
                if (values[3] != null)
                {
                    colorString = values[3].ToString();
                }

                // This unboxing cast, and the ones for status and defaultColor, throw on null or
                // UnsetValue. The catch then returns Transparent.
                ApplicationMode appmode = (ApplicationMode)values[4];

                // Checked before the switch, so an empty colour string gives Transparent under
                // every option, including those that would otherwise return defaultColor.
                if (string.IsNullOrEmpty(colorString))
                    return color;

                // Accepts forms such as a colour name like Red or a hex string. An unparsable
                // string throws, which also ends in Transparent.
                Color newColor = (Color)ColorConverter.ConvertFromString(colorString);

                VotingStatus status = (VotingStatus)values[5];
                Color defaultColor = (Color)values[6];

                switch (vai.SeeIndividualVoteResultOption)
                {
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.MultiVote:
                        {
                            // MultiVote never shows the parsed colour. It gives defaultColor when
                            // the current mode's indicate flag is true, and Transparent otherwise
                            // through the break. A null flag counts as false.
                            if (appmode == ApplicationMode.PluginMode && (vai.IsOperatorIndicate ?? false))
                            {
                                return defaultColor;
                            }
                            else if (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false))
                            {
                                return defaultColor;
                            }
                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.AllResult:
                        {

                            // Closed or MiscountReversed shows the parsed colour in any mode,
                            // before the indicate flags are looked at.
                            if (status == VotingStatus.MiscountReversed || status == VotingStatus.Closed)
                            {
                                return newColor;
                            }
                            else if ((appmode == ApplicationMode.PluginMode && (vai.IsOperatorIndicate ?? false)) ||
                               (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false)))
                            {
                                return defaultColor;
                            }
                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.IndividualResult:
                        {
                            // A host name equal to this machine's name in PluginMode with assigned
                            // vote stations wins first, even while voting is still open.
                            if (appmode == ApplicationMode.PluginMode && IsUseAssignVoteStation && hostname == Environment.MachineName)
                            {
                                return newColor;
                            }

                            // The flags come before the status. For example, SignageMode with
                            // IsSignageIndicate true and status Closed gives defaultColor, not the
                            // parsed colour.
                            if ((appmode == ApplicationMode.PluginMode && (vai.IsOperatorIndicate ?? false)) ||
                                (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false)))
                            {
                                return defaultColor;
                            }
                            else if (status == VotingStatus.MiscountReversed || status == VotingStatus.Closed)
                            {
                                return newColor;
                            }

                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.RealTimeResult:
                        {
                            // PluginMode always gets the parsed colour, whatever the status or
                            // flags are.
                            if (appmode == ApplicationMode.PluginMode)
                                return newColor;

                            if (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false))
                                return defaultColor;

                            if (status == VotingStatus.MiscountReversed || status == VotingStatus.Closed)
                                return newColor;

                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.OperatorCanSee:
                        {
                            // Returns the parsed colour in every case except PluginMode with
                            // IsOperatorIndicate true. The voting status is not consulted here.
                            if (appmode == ApplicationMode.PluginMode)
                            {
                                if (vai.IsOperatorIndicate.HasValue)
                                {
                                    if (vai.IsOperatorIndicate.Value)
                                    {
                                        return defaultColor;
                                    }
                                }
                            }
                            return newColor;
                        }
                    default: return color;
                }
                // Reached through the breaks above when no rule matched.
                return color;
            }
            catch
            {
                return color;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
