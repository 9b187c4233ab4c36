/*
 * Chooses the result text for a voting agenda item from six to eight bound values. It follows the
 * same option rules as TextualVotingColorConverter, except for OperatorCanSee. Where that
 * converter returns defaultColor, this one returns an empty string. Where that converter shows the
 * parsed colour, this one shows the result text: values[5] normally, or values[7] when the
 * optional flag in values[6] is true. A missing item, any failed cast, and any case that matches
 * no rule all give an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class TextualVotingTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                
                VotingAgendaItem vai = values[0] as VotingAgendaItem;
                if (vai == null)
                    return "";

                // Without the UnsetValue check, an unresolved binding would make the bool cast
                // throw, and the result would become empty.
                bool IsUseAssignVoteStation = false;
                if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                {
                    IsUseAssignVoteStation = (bool)values[1];
                }

                string hostname = "";
                if(values[2] != null)
                {
                    hostname = values[2].ToString();
                }

                // The indices differ from the colour converter: here the mode is values[3] and the
                // status is values[4]. Both unboxing casts throw on null or UnsetValue, and the
                // result then becomes empty through the catch.
                ApplicationMode appmode = (ApplicationMode)values[3];
                VotingStatus status = (VotingStatus)values[4];

                string votingResultText = "";
                if(values[5] != null)
                {
                    votingResultText = values[5].ToString();
                }

                bool IsPlenaryVersion = false;
                // Count() over the array equals values.Length, so with six values the plenary flag
                // stays false. values[6] is cast without an UnsetValue check, so an unresolved
                // value there throws and the result is empty.
                if (values.Count() >= 7)
                {
                    IsPlenaryVersion = (bool)values[6];
                }

                string votingMiscountReversedText = "";
                // Read only when eight or more values are bound. With exactly seven values and the
                // flag true, every branch that picks the miscount text returns an empty string.
                if (values.Count() >= 8 && values[7] != null)
                {
                    votingMiscountReversedText = values[7].ToString();
                }

                switch (vai.SeeIndividualVoteResultOption)
                {
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.MultiVote:
                        {
                            // Every MultiVote path ends in an empty string, either directly or
                            // through the break when neither flag is set.
                            if (appmode == ApplicationMode.PluginMode && (vai.IsOperatorIndicate ?? false))
                            {
                                return "";
                            }
                            else if (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false))
                            {
                                return "";
                            }
                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.AllResult:
                        {

                            // Closed or MiscountReversed shows text in any mode. The plenary flag
                            // then decides which of the two texts is shown.
                            if (status == VotingStatus.MiscountReversed || status == VotingStatus.Closed)
                            {
                                if (IsPlenaryVersion)
                                {
                                    return votingMiscountReversedText;
                                }
                                else
                                {
                                    return votingResultText;
                                }
                            }
                            else if ((appmode == ApplicationMode.PluginMode && (vai.IsOperatorIndicate ?? false)) ||
                               (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false)))
                            {
                                return "";
                            }
                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.IndividualResult:
                        {
                            // The local vote-station match is checked first. For example,
                            // PluginMode with the assign flag true, a host name equal to
                            // Environment.MachineName, a false plenary flag, and a status that is
                            // neither Closed nor MiscountReversed gives votingResultText.
                            if (appmode == ApplicationMode.PluginMode && IsUseAssignVoteStation && hostname == Environment.MachineName)
                            {
                                
                                if (IsPlenaryVersion)
                                {
                                    return votingMiscountReversedText;
                                }
                                else
                                {
                                    return votingResultText;
                                }
                                
                            }

                            // The indicate flags are checked before the status, so a flagged item
                            // stays empty even once voting is Closed.
                            if ((appmode == ApplicationMode.PluginMode && (vai.IsOperatorIndicate ?? false)) ||
                                (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false)))
                            {
                                return "";
                            }
                            else if (status == VotingStatus.MiscountReversed || status == VotingStatus.Closed)
                            {

                                if (IsPlenaryVersion)
                                {
                                    return votingMiscountReversedText;
                                }
                                else
                                {
                                    return votingResultText;
                                }
                            }

                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.RealTimeResult:
                        {
                            // PluginMode always shows text, whatever the status or flags are.
                            if (appmode == ApplicationMode.PluginMode)
                            {
                                if (IsPlenaryVersion)
                                {
                                    return votingMiscountReversedText;
                                }
                                else
                                {
                                    return votingResultText;
                                }
                            }

                            // In SignageMode a set indicate flag hides the text, even when voting
                            // is Closed.
                            if (appmode == ApplicationMode.SignageMode && (vai.IsSignageIndicate ?? false))
                            {
                                return "";
                            }

                            if (status == VotingStatus.MiscountReversed || status == VotingStatus.Closed)
                            {
                                if (IsPlenaryVersion)
                                {
                                    return votingMiscountReversedText;
                                }
                                else
                                {
                                    return votingResultText;
                                }
                            }

                            break;
                        }
                    case (int)VotingAgendaItemTemplateViewer.IndividualVotedResultViewer.OperatorCanSee:
                        {
                            // The plenary flag comes first, so the miscount text shows even in
                            // PluginMode with IsOperatorIndicate true. The voting status is never
                            // consulted under this option.
                            if (IsPlenaryVersion)
                            {
                                return votingMiscountReversedText;
                            }

                            if (appmode == ApplicationMode.PluginMode)
                            {
                                if ((vai.IsOperatorIndicate ?? false))
                                {
                                    return "";
                                }

                            }
                            // Reached in any mode other than PluginMode, and in PluginMode when
                            // IsOperatorIndicate is false or null.
                            return votingResultText;
                        }
                    default: return "";
                }
                // Reached through the breaks above when no rule matched.
                return "";
            }
            catch
            {
                return "";
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
