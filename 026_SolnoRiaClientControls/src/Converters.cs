/*
 * WPF binding converters that turn a seat-service collection, a unit collection or voting state
 * into a visibility, a menu command parameter, a colour or a boolean. SeatServiceConverter and
 * MenuItemCmdParaCvt read only the first SeatService of the bound ObservableCollection. The first
 * maps that service's state to Visibility, and the second builds a new SeatService that carries a
 * requested state. VotingWPFColorConverter reads seven positional multi-binding values and picks a
 * colour, falling back to light gray. VoteUnitsPresentConverter reports whether any unit in a
 * collection can vote.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls {
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Shows an element only for the service state of the first SeatService in the bound
    /// collection; a null, empty or wrongly typed value, or a null first element, gives Collapsed.
    /// </summary>
    public class SeatServiceConverter : IValueConverter {
 

        public object Convert (object value, Type targetType, object parameter, CultureInfo culture) {
            var services = value as ObservableCollection<SeatService>;
            if (services == null || services.Count == 0 || services[0] == null) {
                return Visibility.Collapsed;
            }
            // With no parameter, Active, Paused and StandBy show the element, NotActive hides it,
            // and any other state falls through to Collapsed at the end.
            if (parameter == null) {
                switch (services[0].ServiceState) {
                    case CoConServiceState.NotActive:
                        return Visibility.Collapsed;
                    case CoConServiceState.Active:
                    case CoConServiceState.Paused:
                    case CoConServiceState.StandBy:
                        return Visibility.Visible;
                }
            } else {
                // The parameter is unboxed to CoConServiceState, so it must be a boxed enum value;
                // a plain string from XAML throws InvalidCastException here.
                if (services[0].ServiceState == (CoConServiceState) parameter) {
                    return Visibility.Visible;
                }
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException ();
        }
    }
    /// <summary>
    /// Produces the command parameter for a menu item that requests a state change for the first
    /// seat service.
    /// </summary>
    public class MenuItemCmdParaCvt : IValueConverter {


        public object Convert (object value, Type targetType, object parameter, CultureInfo culture) {
            var services = value as ObservableCollection<SeatService>;
            // A missing parameter, or one that is not a CoConServiceState, yields null instead of
            // throwing.
            if (services == null || services.Count == 0 || services[0] == null || parameter == null || !(parameter is CoConServiceState)) {
                return null;
                }
            // The result is a new object that copies CoConService and UnitID from the first
            // service and takes its state from the parameter, so the bound item is left unchanged;
            // for example, a parameter of Paused yields a copy whose state is Paused.
            return new SeatService () {
                CoConService = services[0].CoConService,
                    UnitID = services[0].UnitID,
                    ServiceState = (CoConServiceState) parameter,

            };

        }

        /// <summary>
        /// Returns null rather than throwing, unlike the other converters here.
        /// </summary>
        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture) {
            return null;
        }
    }
    /// <summary>
    /// Expects these values in order: the agenda item, the pause flag, the pausing machine name,
    /// the highlight colour string, the ApplicationMode, the VotingStatus and the fore colour.
    /// </summary>
    public class VotingWPFColorConverter : IMultiValueConverter {

        public object Convert (object[] values, Type targetType, object parameter, CultureInfo culture) {


            Color result = Colors.LightGray;
            Color highlightColor;
            Color foreColor;
            try {
                var agendaItem = values[0] as VotingAgendaItem;
                if (agendaItem == null) {
                    return result;
                }

                bool isPause = false;
                // Only the pause flag is checked for UnsetValue; a null or unset value at index 4,
                // 5 or 6 fails its cast, and the catch below returns light gray.
                if ((values[1] != null) && (values[1] != DependencyProperty.UnsetValue)) {
                    isPause = (bool) values[1];

                }
                string pauseMachineName = "";
                if (values[2] != null) {
                    pauseMachineName = values[2].ToString ();
                }


                string highlightColorHex = "";
                if (values[3] != null) {
                    highlightColorHex = values[3].ToString ();
                }

                // The mode is cast before the empty-highlight check, so a bad mode value gives
                // gray through the catch even when no highlight is set.
                var appMode = (ApplicationMode) values[4];
                if (string.IsNullOrEmpty (highlightColorHex)) {
                    return result;
                }
                // Accepts hex text such as "#FF0000" or a named colour; unparsable text throws and
                // ends in the catch.
                highlightColor = (Color) ColorConverter.ConvertFromString (highlightColorHex);
                VotingStatus state = (VotingStatus) values[5];

                foreColor = (Color) values[6];

                // The item stores the view option as an int, so each case casts the enum to
                // compare.
                switch (agendaItem.SeeIndividualVoteResultOption) {
                    case (int) BCVSStandardResViewOption.ResultsForEachUnit:
                        if ((appMode == ApplicationMode.Operator && agendaItem.IsOperatorIndicate.GetValueOrDefault ()) ||
                            (appMode == ApplicationMode.Signage && agendaItem.IsSignageIndicate.GetValueOrDefault ())) {
                            return foreColor;
                        }
                        break;

                    case (int) BCVSStandardResViewOption.ListVoting:
                        if (state == VotingStatus.ResultsForAll) {
                            return highlightColor;
                        }
                        if ((appMode == ApplicationMode.Operator && agendaItem.IsOperatorIndicate.GetValueOrDefault ()) ||
                            (appMode == ApplicationMode.Signage && agendaItem.IsSignageIndicate.GetValueOrDefault ())) {
                            return foreColor;
                        }
                        break;

                    case (int) BCVSStandardResViewOption.AllInView:
                        // In AllInView, only the operator machine whose name equals the recorded
                        // pausing machine highlights during a pause; other operators go on to the
                        // indicate checks.
                        if (appMode == ApplicationMode.Operator && isPause && pauseMachineName == Environment.MachineName) {
                            return highlightColor;
                        }
                        if ((appMode == ApplicationMode.Operator && agendaItem.IsOperatorIndicate.GetValueOrDefault ()) ||
                            (appMode == ApplicationMode.Signage && agendaItem.IsSignageIndicate.GetValueOrDefault ())) {
                            return foreColor;
                        }

                        if (state == VotingStatus.ResultsForAll) {
                            return highlightColor;
                        }
                        break;
                    // In OperatorOnly the operator always gets the highlight; signage gets the
                    // fore colour only when its indicate flag is true.
                    case (int) BCVSStandardResViewOption.OperatorOnly:
                        if (appMode == ApplicationMode.Operator) {
                            return highlightColor;
                        }

                        if ((appMode == ApplicationMode.Signage) && agendaItem.IsSignageIndicate.GetValueOrDefault ()) {
                            return foreColor;
                        }

                        if (state == VotingStatus.ResultsForAll) {
                            return highlightColor;
                        }
                        break;
                    // In SignageOnly the operator gets the fore colour only when
                    // IsOperatorIndicate is true; every other path, signage included, returns the
                    // highlight.
                    case (int) BCVSStandardResViewOption.SignageOnly:
                        if (appMode == ApplicationMode.Operator) {
                            if (agendaItem.IsOperatorIndicate.HasValue && agendaItem.IsOperatorIndicate.Value) {
                                return foreColor;
                            }
                        }

                        return highlightColor;
                }
                // A view option value matched by no case leaves the colour light gray.
                return result;

            } catch {
                return result;
            }
        }
        /// <inheritdoc/>
        public object[] ConvertBack (object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException ();
        }
    }
    /// <summary>
    /// Returns true when the bound unit collection holds at least one unit able to vote.
    /// </summary>
    public class VoteUnitsPresentConverter : IValueConverter {

        /// <inheritdoc />
        public object Convert (object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null) {
                return false;
            }
            var units = value as ObservableCollection<Unit>;
             if (units == null) {
                return false;
            }

            // Any VoteUnit counts, whatever its state; microphone units count only when
            // VotingCapability is true.
            var voteUnits = units.OfType<VoteUnit>().ToList ();
            if (voteUnits.Count () > 0) {
                return true;
            }
            var micUnits = units.OfType<MicrophoneUnit> ().ToList ();
            foreach (var micUnit in micUnits) {
                if (micUnit != null && micUnit.VotingCapability) {
                    return true;
                }
            }

            // For example, a collection of two microphone units that both lack VotingCapability
            // gives false.
            return false;
        }

        /// <inheritdoc />
        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture) {
            // Conversion is one-way; binding back throws.
            throw new NotImplementedException ();
        }
    }
}
