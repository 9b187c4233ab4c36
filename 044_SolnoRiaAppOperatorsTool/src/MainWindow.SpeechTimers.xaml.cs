/*
 * Drives the speech timer controls of the main window: the overall timer for all seats, the
 * individual timer for selected delegates, the group timer for a selected meeting group, and the
 * advanced agenda timers for delegates and groups. Click and selection handlers fill in defaults,
 * build a settings object from the current control states and pass it to ViewModel.Microphone or
 * ViewModel.AdvancedSpeechTimer. Selection handlers work the other way and load stored settings
 * back into the controls. While code writes to controls or bound properties, it sets a matching
 * ignore flag so the change handlers do not send those values back as user edits. A last handler
 * opens the Tcast dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;

using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;

using DropDownButton = Fluent.DropDownButton;
using MenuItem = Fluent.MenuItem;
using RibbonWindow = Fluent.RibbonWindow;
using Spinner = Fluent.Spinner;
using Seat = SolnoRia.ClientFramework.Service.Seat;

namespace SolnoRia.App.OperatorsTool
{
    using MeetingStatus = SolnoRia.ClientFramework.Service.MeetingStatus;
    /// <summary>
    ///     Interaction logic for MainWindow
    /// </summary>
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IHandle<CentralUnitConnectionChanged>,
        IHandle<EventPublishServiceRecreated>, IHandle<DocumentConverting>, IHandle<DocumentConverted>,
        IHandle<DocumentReplaced>,
        IHandle<AdvancedSpeechTimerTemplateUpdated>, IHandle<AgendaItemActivated>,
        IHandle<AdvancedDelegateSpeechTimersUpdated>, IHandle<AdvancedGroupSpeechTimersUpdated>,
        IHandle<AdvancedSpeechTimerChanged>,
        IHandle<MeetingInstantSpeechTimerChanged>, IHandle<DelegatesRemovedFromGroup>, IHandle<CoconServiceConnectionChanged>,
        IHandle<RoomUpdated>,
        IHandle<MeetingDeleted>, IHandle<MeetingsUpdated>, IHandle<DelegateNameplateGenerated>,
        IHandle<MeetingProgressChanged>,
        IHandle<MeetingStateChanged>, IHandle<SeatSensitivityOffsetChanged>
    {

#region Overall/Individual/Group speech time


        /// <summary>
        /// Switching the toggle on first fills empty fields with defaults, then sends. Switching it
        /// off skips the defaults but still sends, with IsEnabled false, which turns the overall
        /// timer off.
        /// </summary>
        private void BtnOverallSpeechtimeClick(object sender, RoutedEventArgs e)
        {
            if (BtnOverallSpeechtime.IsChecked.GetValueOrDefault())
            {
                try
                {
                    // Assigning SelectedIndex below raises CboOverallCountDownOnSelectionChanged,
                    // which calls ChangeOverallSpeechtimeSettings. That call sees the flag and
                    // returns, so no half-filled setting goes out. The finally block resets the
                    // flag even if a setter throws.
                    _ignoreOverallSpeechtimeChanges = true;
                    // A value below 1 means no usable time. For example, 0 becomes 300 seconds,
                    // which is five minutes once converted by TimeSpan.FromSeconds.
                    if (SpiOverallSpeechtime.Value < 1)
                    {
                        SpiOverallSpeechtime.Value = 300;
                    }

                    if (SpiOverallWarningtime.Value < 1)
                    {
                        SpiOverallWarningtime.Value = 60;
                    }

                    // An index of -1 means nothing is selected. Index 0 is read as count down when
                    // the setting is built.
                    if (CboOverallCountDown.SelectedIndex < 0)
                    {
                        CboOverallCountDown.SelectedIndex = 0;
                    }
                }
                finally
                {
                    _ignoreOverallSpeechtimeChanges = false;
                }
            }

            logger.Debug("change overall speech time setting.");

            // The flag is already cleared here, so a single update carries both the defaults and
            // the new toggle state.
            ChangeOverallSpeechtimeSettings();
        }

        private void CboOverallCountDownOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection gives -1, and there is no countdown mode to send, so the handler
            // stops.
            if (CboOverallCountDown.SelectedIndex < 0)
            {
                return;
            }

            logger.Debug("change option(count down/count up) of overall speech time setting.");

            ChangeOverallSpeechtimeSettings();
        }

        private void ChangeOverallSpeechtimeSettings()
        {
            // Stops for echoes of programmatic control changes, and for events raised before the
            // window is loaded, when the controls may not hold real values yet.
            if (_ignoreOverallSpeechtimeChanges == true || !IsLoaded)
            {
                return;
            }

            // Changes made while the opened meeting is not running are dropped, not queued. The
            // controls then show values that were never sent.
            if (ViewModel.MeetingData.OpenedMeeting.StateParsed != MeetingStatus.Running)
            {
                return;
            }

            // IsDifferent false marks one shared setting for all seats. AutoSwitchOff is forced
            // false whenever exceeding is allowed: with both boxes checked, the value sent is
            // false. Spinner values are seconds. CountDown is true only for index 0, and index 1
            // means count up.
            var setting = new SeatSpeechTimeSettings
            {
                IsDifferent = false,
                IsEnabled = BtnOverallSpeechtime.IsChecked.GetValueOrDefault(),
                IncludeChairman = ChkOverallIncludeChairman.IsChecked,
                CanGoNegative = ChkOverallCanExceed.IsChecked,
                AutoSwitchOff = ChkOverallAutoSwitchOff.IsChecked && !ChkOverallCanExceed.IsChecked,
                ResetAfterTurnOff = ChkOverallResetTimerSwitchOff.IsChecked,
                IsIndicateWarningOnMicrophone = ChkOverallIndicateWarningTime.IsChecked,
                SpeechTime = TimeSpan.FromSeconds(SpiOverallSpeechtime.Value),
                WarningTime = TimeSpan.FromSeconds(SpiOverallWarningtime.Value),
                CountDown = CboOverallCountDown.SelectedIndex == 0
            };

            ViewModel.Microphone.UpdateOverallSeatSpeechTime(setting);
        }

        /// <summary>
        /// Before the Fluent menu opens, re-reads the source of every MenuItem's IsChecked binding
        /// so each check mark shows the current value. Items that are not MenuItem are skipped by
        /// OfType.
        /// </summary>
        private void SpeechTimeOptionBtnOnDropDownOpened(object sender, EventArgs e)
        {
            var dropDownBtn = sender as DropDownButton;
            if (dropDownBtn == null || dropDownBtn.Items == null || dropDownBtn.Items.Count < 1)
            {
                return;
            }

            var menuItems = dropDownBtn.Items.OfType<MenuItem>();
            foreach (var menuItem in menuItems)
            {
                var bindExpression = menuItem.GetBindingExpression(MenuItem.IsCheckedProperty);
                bindExpression?.UpdateTarget();
            }
        }
        /// <summary>
        /// Loads the selected seat into the controls. If the seat has meeting users, the first
        /// user's individual settings, advanced timer and first group are used. If it has none,
        /// only the overall countdown combo is set, from the first seat setting.
        /// </summary>
        private void DelegateSeatListOnSelectionChanged()
        {
            if (DelegateSeatList.SelectedItem?.MeetingUsers != null && DelegateSeatList.SelectedItem.MeetingUsers.Count > 0)
            {
                var meetingUser = DelegateSeatList.SelectedItem.MeetingUsers.First();
                if (meetingUser.IndividualSpeechTimeSettings == null) //if speech time settings not exist, don't refresh controls
                    return;
                try
                {
                    // Stops ChangeDelegateSpeechtimeSettings from sending while the spinners and
                    // combo are filled. Without it, merely selecting a seat would write its own
                    // settings back.
                    _ignoreDelegateSpeechtimeChanges = true;

                    // TotalSeconds matches the seconds unit the spinners use when settings are
                    // built. For example, a 2-minute speech time shows as 120.
                    SpiDelegateSpeechtime.SetValue(Spinner.ValueProperty,
                        meetingUser.IndividualSpeechTimeSettings.SpeechTime.TotalSeconds);
                    SpiDelegateWarningtime.SetValue(Spinner.ValueProperty,
                        meetingUser.IndividualSpeechTimeSettings.WarningTime.TotalSeconds);
                    // This is the inverse of the CountDown = SelectedIndex == 0 mapping: true
                    // gives 0, false gives 1.
                    CboDelegateCountDown.SelectedIndex = meetingUser.IndividualSpeechTimeSettings.CountDown ? 0 : 1;
                }
                finally
                {
                    _ignoreDelegateSpeechtimeChanges = false;
                }

                // Called after the delegate flag is cleared. This method guards its own bound
                // properties with a separate flag.
                UpdateAdvancedDelegateSpeechTimer(meetingUser.AdvancedSpeechTimer);

                if (meetingUser.MeetingGroups.Count > 0)
                {
                    // Only the user's first group is used. SingleOrDefault gives null when the
                    // opened meeting has no group with that Id, and UpdateAdvancedGroupSpeechTimer
                    // returns at once on null.
                    var meetingGroup =
                        ViewModel.MeetingData.OpenedMeeting.MeetingGroups.SingleOrDefault(o => o.Id == meetingUser.MeetingGroups.First().Id);

                    TimerSelectedMeetingGroup = meetingGroup;
                    AdvancedGroupTimerList.SelectedItem = meetingGroup;
                    UpdateAdvancedGroupSpeechTimer(meetingGroup?.AdvancedSpeechTimer);
                }
            }
            else if (DelegateSeatList.SelectedItem?.SeatSpeechTimeSettings != null && DelegateSeatList.SelectedItem.SeatSpeechTimeSettings.Count > 0)
            {
                try
                {
                    // Keeps CboOverallCountDownOnSelectionChanged from sending an overall update
                    // while the combo is set to match the seat.
                    _ignoreOverallSpeechtimeChanges = true;
                    TimerSelectedMeetingGroup = null;

                    // Only the first entry is read, even if the seat holds several settings.
                    var setting = DelegateSeatList.SelectedItem.SeatSpeechTimeSettings[0];
                    CboOverallCountDown.SelectedIndex = setting.CountDown ? 0 : 1;
                }
                finally
                {
                    _ignoreOverallSpeechtimeChanges = false;
                }
            }
        }

        /// <summary>
        /// Unlike the overall and group toggles, only the countdown option gets a default here. The
        /// spinner values are sent as they are, even when they are 0.
        /// </summary>
        private void BtnDelegateSpeechtimeClick(object sender, RoutedEventArgs e)
        {
            logger.Info("======>Delegate speech timer button Clicked");
            if (BtnDelegateSpeechtime.IsChecked.GetValueOrDefault())
            {
                // The flag is not reset in a finally block, so it stays true if the SelectedIndex
                // setter throws.
                _ignoreDelegateSpeechtimeChanges = true;
                if (CboDelegateCountDown.SelectedIndex < 0)
                {
                    CboDelegateCountDown.SelectedIndex = 0;
                }
                _ignoreDelegateSpeechtimeChanges = false;
            }

            ChangeDelegateSpeechtimeSettings();
        }

        private void CboDelegateCountDownOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty when selecting from an empty state, for example the first
            // selection a binding makes. Such a selection is not treated as a user edit.
            if (e.RemovedItems.Count == 0) //for binding sharp change
                return;

            // Selections made while a meeting is still loading come from filling in data, not from
            // the user, so nothing is sent.
            if (CboDelegateCountDown.SelectedIndex >= 0 && !ViewModel.MeetingData.IsMeetingLoading)
            {
                logger.Debug("change option (count down/count up) of delegate speech timer setting.");
                ChangeDelegateSpeechtimeSettings();
            }
        }

        /// <summary>
        /// Sends one IndividualSpeechTimeSettings, with IsDifferent true, for every selected seat
        /// that has a meeting user. It identifies each seat by the Id of its first user.
        /// </summary>
        private void ChangeDelegateSpeechtimeSettings()
        {
            if (_ignoreDelegateSpeechtimeChanges == true || !IsLoaded || DelegateSeatList.SelectedItems == null)
            {
                return;
            }

            // Seats with no users are left out. For example, selecting three seats where one is
            // empty gives two Ids, and selecting only empty seats gives none, so nothing is sent.
            var seats = DelegateSeatList.SelectedItems.OfType<Seat>()
                .Where(seat => seat.MeetingUsers != null && seat.MeetingUsers.Count > 0)
                .Select(seat => seat.MeetingUsers[0].Id)
                .ToList();

            if (!seats.Any())
            {
                return;
            }

            var setting = new SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings
            {
                IsDifferent = true,
                IsEnabled = BtnDelegateSpeechtime.IsChecked.GetValueOrDefault(),
                IncludeChairman = ChkDelegateIncludeChairman.IsChecked,
                CanGoNegative = ChkDelegateCanExceed.IsChecked,
                AutoSwitchOff = ChkDelegateAutoSwitchOff.IsChecked && !ChkDelegateCanExceed.IsChecked,
                ResetAfterTurnOff = ChkDelegateResetTimerSwitchOff.IsChecked,
                IsIndicateWarningOnMicrophone = ChkDelegateIndicateWarningTime.IsChecked,
                SpeechTime = TimeSpan.FromSeconds(SpiDelegateSpeechtime.Value),
                WarningTime = TimeSpan.FromSeconds(SpiDelegateWarningtime.Value),
                CountDown = CboDelegateCountDown.SelectedIndex == 0
            };

            // The same setting object is applied to every Id in the collection.
            ViewModel.Microphone.UpdateSpecificDelegateSpeechTime(new ObservableCollection<int>(seats), setting);
        }

        /// <summary>
        /// Mirrors DelegateSeatListOnSelectionChanged for groups. The selected group's stored
        /// settings are written into the group spinners and combo under the group flag, so
        /// CboGroupCountDownOnSelectionChanged does not send them back.
        /// </summary>
        private void GroupListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            logger.Info("======>Meeting group list selection changed");
            var group = GroupList.SelectedItem as MeetingGroup;
            if (group == null)
            {
                logger.Warn("GroupList.SelectedItem is null");
                return;
            }

            if (group.GroupSpeechTimeSettings == null) //if speech time settings not exist, don't refresh controls
            {
                logger.Warn("GroupList.SelectedItem.GroupSpeechTimeSettings is null");
                return;
            }

            // Set and cleared without try/finally, so an exception from a setter below leaves the
            // flag true. Further group changes are then ignored.
            _ignoreGroupSpeechtimeChanges = true;

            var setting = group.GroupSpeechTimeSettings;

            SpiGroupSpeechtime.SetValue(Spinner.ValueProperty, setting.SpeechTime.TotalSeconds);
            SpiGroupWarningtime.SetValue(Spinner.ValueProperty, setting.WarningTime.TotalSeconds);
            CboGroupCountDown.SelectedIndex = setting.CountDown ? 0 : 1;

            _ignoreGroupSpeechtimeChanges = false;
        }

        private void BtnGroupSpeechtimeClick(object sender, RoutedEventArgs e)
        {
            logger.Info("======>Group speech timer button Clicked");
            if (BtnGroupSpeechtime.IsChecked.GetValueOrDefault())
            {
                _ignoreGroupSpeechtimeChanges = true;
                // Uses the same defaults as the overall toggle: 300 seconds of speech time and a
                // 60-second warning.
                if (SpiGroupSpeechtime.Value < 1)
                {
                    SpiGroupSpeechtime.Value = 300;
                }

                if (SpiGroupWarningtime.Value < 1)
                {
                    SpiGroupWarningtime.Value = 60;
                }

                if (CboGroupCountDown.SelectedIndex < 0)
                {
                    CboGroupCountDown.SelectedIndex = 0;
                }
                _ignoreGroupSpeechtimeChanges = false;
            }

            ChangeGroupSpeechtimeSettings();
        }

        private void CboGroupCountDownOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CboGroupCountDown.SelectedIndex < 0)
            {
                return;
            }

            logger.Debug("change option (count down/ count up) of group speech timer setting.");

            ChangeGroupSpeechtimeSettings();
        }

        /// <summary>
        /// Sends a GroupSpeechTimeSettings, with IsDifferent true, for the single selected group
        /// only. Unlike the overall path, this method does not check whether the meeting is
        /// running.
        /// </summary>
        private void ChangeGroupSpeechtimeSettings()
        {
            if (_ignoreGroupSpeechtimeChanges == true || !IsLoaded)
            {
                return;
            }

            var group = GroupList.SelectedItem as MeetingGroup;
            if (group == null)
            {
                return;
            }

            // The group setting carries CountForEverySpeaker in place of the reset and
            // microphone-warning options of the individual setting. AutoSwitchOff follows the same
            // rule as there.
            var setting = new SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings
            {
                IsDifferent = true,
                IsEnabled = BtnGroupSpeechtime.IsChecked.GetValueOrDefault(),
                IncludeChairman = ChkGroupIncludeChairman.IsChecked,
                CanGoNegative = ChkGroupCanExceed.IsChecked,
                AutoSwitchOff = ChkGroupAutoSwitchOff.IsChecked && !ChkGroupCanExceed.IsChecked,
                CountForEverySpeaker = ChkGroupCountEverySpeaker.IsChecked,
                SpeechTime = TimeSpan.FromSeconds(SpiGroupSpeechtime.Value),
                WarningTime = TimeSpan.FromSeconds(SpiGroupWarningtime.Value),
                CountDown = CboGroupCountDown.SelectedIndex == 0
            };

            ViewModel.Microphone.UpdateSpecificMeetingGroupSpeechTime(new[] { group.Id }, setting);
        }

        #endregion

        #region Advanced Speech Timer

        /// <summary>
        /// Copies an agenda delegate timer into the bound properties, converting times to seconds.
        /// ChangeAdvancedDelegateSpeechTimer returns early while
        /// _IsUpdateAdvancedDelegateSpeechTimer is set, so these copies are not sent as edits. A
        /// null timer leaves the properties unchanged.
        /// </summary>
        private void UpdateAdvancedDelegateSpeechTimer(AgendaDelegateSpeechTimer timer)
        {
            if (timer == null)
            {
                return;
            }

            try
            {
                _IsUpdateAdvancedDelegateSpeechTimer = true;
                AdvancedDelegateTimerSpeechTime = timer.SpeechTime.TotalSeconds;
                AdvancedDelegateTimerWarningTime = timer.WarningTime.TotalSeconds;
                AdvancedDelegateTimerAutoSwitchOff = timer.AutoSwitchOff;
                AdvancedDelegateTimerIncludeChairman = timer.IncludeChairman;
                AdvancedDelegateTimerCanGoNegative = timer.CanGoNegative;
                AdvancedDelegateTimerCountDown = timer.CountDown;
                AdvancedDelegateTimerResetAfterTurnOff = timer.ResetAfterTurnOff;
                AdvancedDelegateTimerIndicationOnWarning = timer.IndicationOnWarning;
            }
            finally
            {
                _IsUpdateAdvancedDelegateSpeechTimer = false;
            }
        }

        /// <summary>
        /// obj carries the timer before the edit. A new timer is built from the bound properties
        /// and applied to the advanced timer of every selected seat's first user, and those timers
        /// are sent in one call. Seats without users or without an advanced timer are skipped.
        /// </summary>
        private async void ChangeAdvancedDelegateSpeechTimer(object obj)
        {
            if (_IsUpdateAdvancedDelegateSpeechTimer)
            {
                return;
            }

            var selectedMeetingUsers = DelegateSeatList.SelectedItems
                .OfType<Seat>()
                .Where(s => s.MeetingUsers != null && s.MeetingUsers.Any())
                .Select(s => s.MeetingUsers.First())
                .Where(o => o.AdvancedSpeechTimer != null).ToList();
            if (!selectedMeetingUsers.Any()) //if no advanced speech timers are selected, do nothing
            {
                return;
            }

            // If obj is null or not an AgendaDelegateSpeechTimer, oldTimer is null and the
            // condition below sends nothing.
            var oldTimer = obj as AgendaDelegateSpeechTimer; //record old speech timer
            var newTimer = new AgendaDelegateSpeechTimer
            {
                SpeechTime = TimeSpan.FromSeconds(AdvancedDelegateTimerSpeechTime),
                WarningTime = TimeSpan.FromSeconds(AdvancedDelegateTimerWarningTime),
                AutoSwitchOff = AdvancedDelegateTimerAutoSwitchOff,
                IncludeChairman = AdvancedDelegateTimerIncludeChairman,
                CanGoNegative = AdvancedDelegateTimerCanGoNegative,
                CountDown = AdvancedDelegateTimerCountDown,
                ResetAfterTurnOff = AdvancedDelegateTimerResetAfterTurnOff,
                IndicationOnWarning = AdvancedDelegateTimerIndicationOnWarning
            };

            // This is the same rule the basic settings follow: a timer allowed to go negative
            // never switches the microphone off automatically.
            if (newTimer.CanGoNegative)
            {
                newTimer.AutoSwitchOff = false;
            }

            // Nothing is sent when the new values equal the old timer under its Equals.
            if (oldTimer != null && !oldTimer.Equals(newTimer))
            {
                foreach (var meetingUser in selectedMeetingUsers)
                {
                    // Apply runs before the await. If the update then reports failure, the local
                    // timers keep the new values and only a message box is shown.
                    meetingUser.AdvancedSpeechTimer.Apply(newTimer);
                }

                if (!await ViewModel.AdvancedSpeechTimer.UpdateAdvancedDelegateSpeechTimers(selectedMeetingUsers.Select(o => o.AdvancedSpeechTimer).ToList()))
                {
                    CoCosMessageBox.Show("Update advanced speech timer failed");
                }
            }
        }

        /// <summary>
        /// Group counterpart of UpdateAdvancedDelegateSpeechTimer: it copies the timer into the
        /// group properties under _IsUpdateAdvancedGroupSpeechTimer and returns on null.
        /// </summary>
        private void UpdateAdvancedGroupSpeechTimer(AgendaGroupSpeechTimer timer)
        {
            if (timer == null)
            {
                return;
            }

            try
            {
                _IsUpdateAdvancedGroupSpeechTimer = true;
                AdvancedGroupTimerSpeechTime = timer.SpeechTime.TotalSeconds;
                AdvancedGroupTimerWarningTime = timer.WarningTime.TotalSeconds;
                AdvancedGroupTimerAutoSwitchOff = timer.AutoSwitchOff;
                AdvancedGroupTimerIncludeChairman = timer.IncludeChairman;
                AdvancedGroupTimerCanGoNegative = timer.CanGoNegative;
                AdvancedGroupTimerCountDown = timer.CountDown;
                AdvancedGroupTimerCountForEverySpeaker = timer.CountForEverySpeaker;
            }
            finally
            {
                _IsUpdateAdvancedGroupSpeechTimer = false;
            }
        }

        /// <summary>
        /// Unlike the delegate version, this edits only the timer passed in obj and sends that one
        /// timer, whatever the group selection.
        /// </summary>
        private async void ChangeAdvancedGroupSpeechTimer(object obj)
        {
            if (_IsUpdateAdvancedGroupSpeechTimer)
            {
                return;
            }

            var oldTimer = obj as AgendaGroupSpeechTimer;
            var newTimer = new AgendaGroupSpeechTimer
            {
                SpeechTime = TimeSpan.FromSeconds(AdvancedGroupTimerSpeechTime),
                WarningTime = TimeSpan.FromSeconds(AdvancedGroupTimerWarningTime),
                AutoSwitchOff = AdvancedGroupTimerAutoSwitchOff,
                IncludeChairman = AdvancedGroupTimerIncludeChairman,
                CanGoNegative = AdvancedGroupTimerCanGoNegative,
                CountDown = AdvancedGroupTimerCountDown,
                CountForEverySpeaker = AdvancedGroupTimerCountForEverySpeaker
            };

            if (newTimer.CanGoNegative)
            {
                newTimer.AutoSwitchOff = false;
            }

            if (oldTimer != null && !oldTimer.Equals(newTimer))
            {
                // Apply changes the passed timer itself before the await. Its values therefore
                // stay changed even when the update call returns false.
                oldTimer.Apply(newTimer);
                if (!await ViewModel.AdvancedSpeechTimer.UpdateAdvancedGroupSpeechTimers(new ObservableCollection<AgendaGroupSpeechTimer>(new List<AgendaGroupSpeechTimer> { oldTimer })))
                {
                    CoCosMessageBox.Show("Update advanced speech timer failed");
                }
            }
        }

        #endregion

        //Tcast
        private void TcastInfo_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("Tcast clicked.");

            // ShowDialog opens the dialog modally and returns only when the operator closes it.
            TcastLink tcastLink = new TcastLink(this.ViewModel);
            tcastLink.ShowDialog();
        }
    }
}
