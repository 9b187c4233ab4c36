/*
 * Decides from bound meeting and master values whether voting controls are enabled and which
 * localized label a master button shows. VoteControlConverter runs a fixed series of guards over
 * its values array and returns false at the first one that fails or throws. It returns true once
 * those guards pass and HasMaster is null, false, or true with a matching host. The two header
 * converters resolve both the register and unregister labels up front. They return unregister only
 * when a master exists whose host string equals Environment.MachineName. None of them converts
 * back.
 */
using System;
using System.Windows;
using System.Windows.Data;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Reads values[0], [1], [2], [4], [5] and [6]; index 3 is never read here. An array shorter
    /// than five elements throws at values[4], and the catch turns that into false.
    /// </summary>
    public class VoteControlConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // UnsetValue is tested first because casting it to bool would throw. A null in [4]
                // also throws, and the catch then disables the controls.
                if (values[4] == DependencyProperty.UnsetValue || (bool)values[4] == false)
                {
                    return false;
                }

                // Values[5] is CanAssignMasterVote. If it's null, return false.
                if (values[5] == null)
                {
                    return false;
                }

                // Values[2] is the CurrentMeeting
                if (values[2] == null)
                {
                    return false;
                }

                // A non-null value that is not a Meeting skips the state check instead of failing,
                // so evaluation continues to [6].
                var currentMeeting = values[2] as Meeting;
                if (currentMeeting != null)
                {
                    // Check if the current meeting's state is not 'Ended' or 'Paused'
                    if (currentMeeting.State == "Ended" || currentMeeting.State == "Paused")
                    {
                        return false;
                    }
                }

                // If [6] is unbound, this throws and the catch returns false.
                if ((bool)values[6])
                {
                    // A true [6] disables the controls even on the master host, because it is
                    // checked before HasMaster.
                    return false;
                }


                // Values[0] is HasMaster
                if (values[0] == null)
                {
                    // If HasMaster is null, treat it as false, so return true because currentMeeting is not null and CanAssignMasterVote = true
                    return true;
                }

                // Only a true HasMaster demands a host match. Example: HasMaster true with
                // MasterHost HOST1 gives false on machine HOST2 and true on HOST1, while HasMaster
                // false gives true on any machine.
                if ((bool)values[0])
                {
                    // Values[1] is MasterHost
                    if ((string)values[1] != Environment.MachineName)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // A failure in any check disables the controls.
                return false;
            }
        }

        /// <summary>
        /// Bindings using these converters must be one-way, since any write-back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Here values[0] is HasMaster, values[1] is MasterHost and values[2] is only tested for null.
    /// Register text is the result on every path except a master held by this machine.
    /// </summary>
    public class VoteMasterHeaderConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string masterButtonTextUnregister;
            // Both labels are resolved on every call, before any value is inspected.
            var textExtensionUnregister = new LocTextExtension("Localization:Clients:UnRegisterasVotingMaster");
            textExtensionUnregister.ResolveLocalizedValue(out masterButtonTextUnregister);

            string masterButtonTextRegister;
            var textExtensionRegister = new LocTextExtension("Localization:Clients:RegisterasVotingMaster");
            textExtensionRegister.ResolveLocalizedValue(out masterButtonTextRegister);

            if (values[2] == null)
            {
                return masterButtonTextRegister;
            }

            if (values[0] == null)
            {
                return masterButtonTextRegister;
            }

            try
            {
                // A non-bool [0], or a non-string [1] when [0] is true, fails the cast, and the
                // catch returns the register text. DependencyProperty.UnsetValue in [0] is not
                // null, so it reaches this cast and ends up there too.
                if ((bool)values[0] && (string)values[1] == Environment.MachineName)
                {
                    return masterButtonTextUnregister;
                }
            }
            catch (Exception)
            {
                return masterButtonTextRegister;
            }

            return masterButtonTextRegister;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Uses a different value order from VoteMasterHeaderConverter: [0] is the meeting, [1]
    /// HasMaster and [2] MasterHost.
    /// </summary>
    public class RequestSessionMasterHeaderConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string masterButtonTextUnregister;
            var textExtensionUnregister = new LocTextExtension("Localization:Clients:UnRegisterAsRequestMaster");
            textExtensionUnregister.ResolveLocalizedValue(out masterButtonTextUnregister);

            string masterButtonTextRegister;
            var textExtensionRegister = new LocTextExtension("Localization:Clients:RegisterAsRequestMaster");
            textExtensionRegister.ResolveLocalizedValue(out masterButtonTextRegister);

            try
            {
                var currentMeeting = values[0] as Meeting;
                // These casts run before the meeting null check, so a null or unset HasMaster
                // throws even with no meeting present, and the catch gives the register text.
                var hasMaster = (bool)values[1];
                var masterHost = (string)values[2];

                if (currentMeeting == null)
                {
                    return masterButtonTextRegister;
                }

                // Check if the current meeting's state is not 'Ended' or 'Paused'
                if (currentMeeting.State == "Ended" || currentMeeting.State == "Paused")
                {
                    // An ended or paused meeting shows the register label even on the master host.
                    return masterButtonTextRegister;
                }

                if (hasMaster && masterHost == Environment.MachineName)
                {
                    return masterButtonTextUnregister;
                }

                return masterButtonTextRegister;
            }
            catch
            {
                return masterButtonTextRegister;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
