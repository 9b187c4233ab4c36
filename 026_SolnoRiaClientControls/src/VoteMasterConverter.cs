using System;
using System.Windows;
using System.Windows.Data;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Enables a voting command button from a multi-binding: [0] HasMaster, [1] MasterHost, [2]
    /// current Meeting, [4] VotingStatus, [5] CanAssignMasterVote, [6] a flag that disables the
    /// button when true. Later checks run only after every earlier check has passed.
    /// </summary>
    public class VoteMasterConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any exception in the checks below, such as a failed cast, falls through to the catch
            // and disables the button.
            try
            {
                // If any value is UnsetValue, return false
                if (Array.Exists(values, obj => obj == DependencyProperty.UnsetValue))
                {
                    return false;
                }

                // Values[2] is the CurrentMeeting
                var currentMeeting = values[2] as Meeting;
                if (currentMeeting == null)
                {
                    return false;
                }

                // Check if the current meeting's state is not 'Ended' or 'Paused'
                if (currentMeeting.State == "Ended" || currentMeeting.State == "Paused")
                {
                    return false;
                }

                // The status check is skipped when fewer than five values are bound, when the
                // status is null or when no parameter is given. An unknown parameter string
                // matches no case and passes.
                if (values.Length >= 5 && values[4] != null && parameter != null)
                {
                    // This direct cast throws if the bound value is not a VotingStatus, and the
                    // catch then returns false.
                    var votingStatus = (VotingStatus)values[4];

                    // The parameter names the command. Each case lists the statuses in which that
                    // command is allowed.
                    switch (parameter.ToString())
                    {
                        case "start":
                            if (votingStatus != VotingStatus.Preparing &&
                                votingStatus != VotingStatus.Running &&
                                votingStatus != VotingStatus.Stopped &&
                                votingStatus != VotingStatus.Finishing)
                            {
                                return false;
                            }
                            break;

                        case "stop":
                            if (votingStatus != VotingStatus.Running &&
                                votingStatus != VotingStatus.Paused)
                            {
                                return false;
                            }
                            break;

                        case "pause":
                            if (votingStatus != VotingStatus.Running)
                            {
                                return false;
                            }
                            break;

                        case "resume":
                            if (votingStatus != VotingStatus.Paused)
                            {
                                return false;
                            }
                            break;

                        case "clear":
                            if (votingStatus != VotingStatus.Finishing &&
                                votingStatus != VotingStatus.Preparing)
                            {
                                return false;
                            }
                            break;

                        case "master":
                            if (votingStatus != VotingStatus.Stopped)
                            {
                                return false;
                            }
                            break;
                    }
                }

                // Values[5] is CanAssignMasterVote. If it's false, return false.
                if (values.Length > 5 && values[5] is bool && !(bool)values[5])
                {
                    return false;
                }

                // This cast is not type-checked as values[5] is. A null or non-bool value throws,
                // and the catch then disables the button.
                if (values.Length > 6 && (bool)values[6])
                {
                    return false;
                }

                // Values[0] is HasMaster
                if (values[0] == null)
                {
                    // If HasMaster is null, treat it as false, so return true if we've passed all previous checks
                    return true;
                }

                // MasterHost is only checked when HasMaster is true. A master held by another
                // machine disables the button, and no master at all leaves it enabled.
                bool hasMaster = (bool)values[0];

                // Values[1] is MasterHost
                string masterHost = (string)values[1];

                // If there is a HasMater and it is not this host, return false.
                if (hasMaster && masterHost != Environment.MachineName)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // A failure here disables the button rather than enabling it.
                return false;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
