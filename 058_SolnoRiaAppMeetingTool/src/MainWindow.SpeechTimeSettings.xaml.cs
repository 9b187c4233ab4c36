/*
 * Keeps the ribbon's speech-time controls in step with the speech-time settings of meeting groups
 * and delegates, and adds new discussion, lecture and paperless-vote items to the agenda. Groups
 * and delegates follow the same two-way flow. A selection change in a viewer loads the focused
 * entry's settings into the controls while an ignore flag is raised. Any later control change
 * calls the matching Change…Settings method, which copies every control value onto each selected
 * entry. The two toggle buttons also swap their headers for localized text that matches their
 * checked state.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shell;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Caliburn.Micro;
using NLog;
using System.Net.Cache;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.ViewModel;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientControls;
using System.Windows.Markup;
using System.Xml.XPath;

using Fluent;
using WPFLocalizeExtension.Extensions;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using SolnoRia.ClientFramework.Event;
using System.Windows.Media.TextFormatting;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.Health;

namespace SolnoRia.App.MeetingTool
{
    using System;
    using System.ComponentModel;
    using System.Windows.Controls.Primitives;
    using SolnoRia.ClientFramework.Service;
    using SolnoRia.ClientFramework.Event.Document;

    /// <summary>
    /// <para>MeetingTool main window (ribbon based)</para>
    /// </summary>
    public partial class MainWindow : Fluent.RibbonWindow, INotifyPropertyChanged,
                                IHandle<SeatPriorityChanged>,
                                IHandle<DocumentConverting>,
                                IHandle<DocumentConverted>,
                                IHandle<DocumentReplaced>,
                                IHandle<AdvancedSpeechTimerTemplateUpdated>,
                                IHandle<DelegatesRemovedFromGroup>,
                                IHandle<CoconServiceConnectionChanged>,
                                IHandle<MeetingStateChanged>
    {
        #region Speechtime settings

        /// <summary>
        /// Copies the whole group control panel onto every selected group, not just the control
        /// that changed. For example, with three groups selected, moving the speech-time spinner
        /// also overwrites those groups' checkbox and count-mode values with what the panel shows.
        /// </summary>
        private void ChangeGroupSpeechtimeSettings()
        {
            // The ignore flag is raised while GroupSpeechtimeViewer_SelectionChanged fills the
            // controls. IsInitialized is false while XAML still sets initial control values, so
            // handlers fired during loading write nothing. A null or empty selection also makes
            // this a no-op.
            if (!_ignoreMeetinggroupSpeechtimeChanges && this.IsInitialized && (GroupSpeechtimeViewer.SelectedGroups != null) && (GroupSpeechtimeViewer.SelectedGroups.Count > 0))
            {
                foreach (MeetingGroup group in GroupSpeechtimeViewer.SelectedGroups)
                {
                    // Groups without a settings object are skipped rather than given one, so they
                    // keep having no group timer.
                    if (group.GroupSpeechTimeSettings != null)
                    {
                        if (btnGroupSpeechtime.IsChecked.HasValue)
                        {
                            group.GroupSpeechTimeSettings.IsDifferent = btnGroupSpeechtimeOverride.IsChecked.Value;
                        }

                        group.GroupSpeechTimeSettings.IsEnabled = btnGroupSpeechtime.IsChecked.Value;
                        group.GroupSpeechTimeSettings.IncludeChairman = chkGroupIncludeChairman.IsChecked;
                        group.GroupSpeechTimeSettings.AutoSwitchOff = chkGroupAutoSwitchOff.IsChecked;
                        group.GroupSpeechTimeSettings.CountForEverySpeaker = chkGroupCountEverySpeaker.IsChecked;
                        group.GroupSpeechTimeSettings.CanGoNegative = chkGroupCanExceed.IsChecked;
                        // The spinners hold whole seconds. A value of 90 becomes a TimeSpan of
                        // 1:30, and GroupSpeechtime_SelectionChanged converts back with
                        // TotalSeconds.
                        group.GroupSpeechTimeSettings.SpeechTime = TimeSpan.FromSeconds(spiGroupSpeechtime.Value);
                        group.GroupSpeechTimeSettings.WarningTime = TimeSpan.FromSeconds(spiGroupWarningtime.Value);

                        // Only index 1 means counting up. Index 0, and any other index including
                        // -1 for an empty selection, stores CountDown as true.
                        if (cboGroupCountDown.SelectedIndex == 1)
                        {
                            group.GroupSpeechTimeSettings.CountDown = false;
                        }
                        else
                        {
                            group.GroupSpeechTimeSettings.CountDown = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggling the timer both stores the new state and relabels the button. This handler is
        /// reached from the button's Checked routing, so the header tracks the value just written.
        /// </summary>
        private void btnGroupSpeechtime_Checked(object sender, RoutedEventArgs e)
        {
            ChangeGroupSpeechtimeSettings();
            btnGroupSpeechtime_UpdateLanguage();
        }

        /// <summary>
        /// Sets the header once the button is on screen, because the Checked handler does not run
        /// for the state the button starts with.
        /// </summary>
        private void btnGroupSpeechtime_Loaded(object sender, RoutedEventArgs e)
        {
            btnGroupSpeechtime_UpdateLanguage();
        }

        private void btnGroupSpeechtimeOverride_Checked(object sender, RoutedEventArgs e)
        {
            ChangeGroupSpeechtimeSettings();
            btnGroupSpeechtimeOverride_UpdateLanguage();
        }

        private void btnGroupSpeechtimeOverride_Loaded(object sender, RoutedEventArgs e)
        {
            btnGroupSpeechtimeOverride_UpdateLanguage();
        }

        /// <summary>
        /// The header names the action the button will take next, not the current state. When
        /// override is checked it offers to unspecify the group timer, and when unchecked it offers
        /// to specify one.
        /// </summary>
        private void btnGroupSpeechtimeOverride_UpdateLanguage()
        {
            // The field is null until the XAML fields are connected, and a three-state button can
            // report null. In either case the header is left as it is.
            if (btnGroupSpeechtimeOverride == null || btnGroupSpeechtimeOverride.IsChecked == null)
            {
                return;
            }

            if (btnGroupSpeechtimeOverride.IsChecked.Value)
            {
                (new LocTextExtension("Localization:Clients:UnspecifyGroupTimer")).ResolveLocalizedValue(out string text);
                btnGroupSpeechtimeOverride.Header = text;
            }
            else
            {
                (new LocTextExtension("Localization:Clients:SpecifyGroupTimer")).ResolveLocalizedValue(out string text);
                btnGroupSpeechtimeOverride.Header = text;
            }
        }

        /// <summary>
        /// Same header scheme as the override button. A checked (running) timer shows the "off"
        /// text, and an unchecked timer shows the "on" text.
        /// </summary>
        private void btnGroupSpeechtime_UpdateLanguage()
        {
            if (btnGroupSpeechtime == null || btnGroupSpeechtime.IsChecked == null)
            {
                return;
            }

            if (btnGroupSpeechtime.IsChecked.Value)
            {
                (new LocTextExtension("Localization:Clients:SpeechTimerOff")).ResolveLocalizedValue(out string text);
                btnGroupSpeechtime.Header = text;
            }
            else
            {
                (new LocTextExtension("Localization:Clients:SpeechTimerOn")).ResolveLocalizedValue(out string text);
                btnGroupSpeechtime.Header = text;
            }
        }

        /// <summary>
        /// Each value or check handler below funnels into ChangeGroupSpeechtimeSettings. Because
        /// that method copies the full panel, it does not matter which control fired.
        /// </summary>
        private void spiGroupSpeechtime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ChangeGroupSpeechtimeSettings();
        }

        private void spiGroupWarningtime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ChangeGroupSpeechtimeSettings();
        }

        private void chkGroupAutoSwitchOff_Checked(object sender, RoutedEventArgs e)
        {
            ChangeGroupSpeechtimeSettings();
        }

        private void chkGroupCountEverySpeaker_Checked(object sender, RoutedEventArgs e)
        {
            ChangeGroupSpeechtimeSettings();
        }

        private void chkGroupIncludeChairman_Checked(object sender, RoutedEventArgs e)
        {
           ChangeGroupSpeechtimeSettings();
        }

        /// <summary>
        /// Going negative and automatic switch-off are kept mutually exclusive on screen. The
        /// settings are written first with the current box states, and then auto switch-off is
        /// cleared. Storing that cleared box depends on chkGroupAutoSwitchOff's own handler running
        /// on the change.
        /// </summary>
        private void chkGroupCanExceed_Checked(object sender, RoutedEventArgs e)
        {
            ChangeGroupSpeechtimeSettings();
            if (chkGroupCanExceed.IsChecked)
            {
                chkGroupAutoSwitchOff.IsChecked = false;
            }
        }

        private void cboGroupCountDown_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeGroupSpeechtimeSettings();
        }

        /// <summary>
        /// Raises the ignore flag before touching any control, because each assignment below fires
        /// a change handler. Without the flag, setting the speech-time spinner first would copy the
        /// previous group's checkboxes onto the newly selected groups before they were loaded.
        /// </summary>
        private void GroupSpeechtimeViewer_SelectionChanged()
        {
            _ignoreMeetinggroupSpeechtimeChanges = true;

            // Only the single SelectedGroup is shown, even when several groups are selected. Edits
            // made afterwards still go to all of SelectedGroups.
            if (this.GroupSpeechtimeViewer.SelectedGroup != null && this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings != null)
            {
                btnGroupSpeechtimeOverride.IsChecked = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.IsDifferent;
                btnGroupSpeechtime.IsChecked = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.IsEnabled;
                spiGroupSpeechtime.Value = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.SpeechTime.TotalSeconds;
                spiGroupWarningtime.Value = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.WarningTime.TotalSeconds;
                chkGroupIncludeChairman.IsChecked = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.IncludeChairman;
                chkGroupCountEverySpeaker.IsChecked = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.CountForEverySpeaker;
                chkGroupCanExceed.IsChecked = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.CanGoNegative;
                chkGroupAutoSwitchOff.IsChecked = this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.AutoSwitchOff;
                // Mirrors the mapping in ChangeGroupSpeechtimeSettings, where CountDown true is
                // index 0 and false is index 1.
                if (this.GroupSpeechtimeViewer.SelectedGroup.GroupSpeechTimeSettings.CountDown)
                {
                    cboGroupCountDown.SelectedIndex = 0;
                }
                else
                {
                    cboGroupCountDown.SelectedIndex = 1;
                }
            }
            else
            {
                // With no usable selection the panel is cleared, and the count combo is deselected
                // with -1. These writes happen under the ignore flag, so no group is changed. The
                // include-chairman and count-every-speaker boxes are left as they were.
                btnGroupSpeechtimeOverride.IsChecked = false;
                btnGroupSpeechtime.IsChecked = false;
                spiGroupSpeechtime.Value = 0;
                spiGroupWarningtime.Value = 0;
                chkGroupCanExceed.IsChecked = false;
                chkGroupAutoSwitchOff.IsChecked = false;
                cboGroupCountDown.SelectedIndex = -1;
            }

            // Lowered only after every control has been set, so the next user edit is written back
            // again.
            _ignoreMeetinggroupSpeechtimeChanges = false;
        }

        /// <summary>
        /// The per-delegate counterpart of ChangeGroupSpeechtimeSettings. It copies the delegate
        /// panel, including reset-after-turn-off and microphone warning indication, onto each
        /// selected delegate's individual settings. It is guarded by the delegate ignore flag and
        /// IsInitialized.
        /// </summary>
        private void ChangeDelegateSpeechtimeSettings()
        {
            if (!_ignoreMeetinguserSpeechtimeChanges && this.IsInitialized && (DelegateSpeechtimeViewer.SelectedDelegates != null) && (DelegateSpeechtimeViewer.SelectedDelegates.Count > 0))
            {
                foreach (MeetingUser user in DelegateSpeechtimeViewer.SelectedDelegates)
                {
                    // Delegates without individual settings are left untouched.
                    if (user.IndividualSpeechTimeSettings != null)
                    {
                        if (btnDelegateSpeechtime.IsChecked.HasValue)
                        {
                            user.IndividualSpeechTimeSettings.IsDifferent = btnDelegateSpeechtimeOverride.IsChecked.Value;
                        }

                        user.IndividualSpeechTimeSettings.IsEnabled = btnDelegateSpeechtime.IsChecked.Value;
                        user.IndividualSpeechTimeSettings.IncludeChairman = chkDelegateIncludeChairman.IsChecked;
                        user.IndividualSpeechTimeSettings.CanGoNegative = chkDelegateCanExceed.IsChecked;
                        user.IndividualSpeechTimeSettings.AutoSwitchOff = chkDelegateAutoSwitchOff.IsChecked;
                        user.IndividualSpeechTimeSettings.ResetAfterTurnOff = chkDelegateResetTimerSwitchOff.IsChecked;
                        user.IndividualSpeechTimeSettings.IsIndicateWarningOnMicrophone = ChkIndicateWarningTime.IsChecked;

                        // Seconds from the spinners become TimeSpans, so for example 120 becomes
                        // 2:00.
                        user.IndividualSpeechTimeSettings.SpeechTime = TimeSpan.FromSeconds(spiDelegateSpeechtime.Value);
                        user.IndividualSpeechTimeSettings.WarningTime = TimeSpan.FromSeconds(spiDelegateWarningtime.Value);

                        // Index 1 stores counting up. Index 0 and any other index, such as -1,
                        // store CountDown true.
                        if (cboDelegateCountDown.SelectedIndex == 1)
                        {
                            user.IndividualSpeechTimeSettings.CountDown = false;
                        }
                        else
                        {
                            user.IndividualSpeechTimeSettings.CountDown = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the new enabled state on the selected delegates and then relabels the button to
        /// offer the opposite action.
        /// </summary>
        private void btnDelegateSpeechtime_Checked(object sender, RoutedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();
            btnDelegateSpeechtime_UpdateLanguage();
        }

        /// <summary>
        /// Gives the button its correct header for its initial state when it is first loaded.
        /// </summary>
        private void btnDelegateSpeechtime_Loaded(object sender, RoutedEventArgs e)
        {
            btnDelegateSpeechtime_UpdateLanguage();
        }

        /// <summary>
        /// Uses the same localization keys as the group timer button, so both buttons read the same
        /// in any culture. A null button or a null check state leaves the header unchanged.
        /// </summary>
        private void btnDelegateSpeechtime_UpdateLanguage()
        {
            if (btnDelegateSpeechtime == null || btnDelegateSpeechtime.IsChecked == null)
            {
                return;
            }

            if (btnDelegateSpeechtime.IsChecked.Value)
            {
                (new LocTextExtension("Localization:Clients:SpeechTimerOff")).ResolveLocalizedValue(out string text);
                btnDelegateSpeechtime.Header = text;
            }
            else
            {
                (new LocTextExtension("Localization:Clients:SpeechTimerOn")).ResolveLocalizedValue(out string text);
                btnDelegateSpeechtime.Header = text;
            }
        }

        /// <summary>
        /// The delegate value and check handlers all rerun the full copy in
        /// ChangeDelegateSpeechtimeSettings.
        /// </summary>
        private void spiDelegateSpeechtime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ChangeDelegateSpeechtimeSettings();
        }

        private void spiDelegateWarningtime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ChangeDelegateSpeechtimeSettings();
        }

        private void chkDelegateAutoSwitchOff_Checked(object sender, RoutedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();
        }

        private void chkDelegateIncludeChairman_Checked(object sender, RoutedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();
        }

        /// <summary>
        /// As for groups, allowing the timer to exceed clears automatic switch-off after the
        /// settings are written.
        /// </summary>
        private void chkDelegateCanExceed_Checked(object sender, RoutedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();
            if (chkDelegateCanExceed.IsChecked)
            {
                chkDelegateAutoSwitchOff.IsChecked = false;
            }
        }

        private void chkDelegateResetTimerSwitchOff_Checked(object sender, RoutedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();
        }

        private void cboDelegateCountDown_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeDelegateSpeechtimeSettings();
        }

        /// <summary>
        /// Loads the focused delegate's settings into the panel with writes suppressed. This
        /// prevents each control assignment from copying half-loaded values onto the selected
        /// delegates.
        /// </summary>
        private void DelegateSpeechtimeViewer_SelectionChanged()
        {
            _ignoreMeetinguserSpeechtimeChanges = true;

            // Shows the single SelectedDelegate, while edits apply to all of SelectedDelegates.
            if (this.DelegateSpeechtimeViewer.SelectedDelegate != null && this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings != null)
            {
                btnDelegateSpeechtimeOverride.IsChecked = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.IsDifferent;
                btnDelegateSpeechtime.IsChecked = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.IsEnabled;
                spiDelegateSpeechtime.Value = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.SpeechTime.TotalSeconds;
                spiDelegateWarningtime.Value = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.WarningTime.TotalSeconds;
                chkDelegateIncludeChairman.IsChecked = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.IncludeChairman;
                chkDelegateCanExceed.IsChecked = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.CanGoNegative;
                chkDelegateAutoSwitchOff.IsChecked = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.AutoSwitchOff;
                chkDelegateResetTimerSwitchOff.IsChecked = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.ResetAfterTurnOff;
                ChkIndicateWarningTime.IsChecked = this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.IsIndicateWarningOnMicrophone;
                


                // Inverse of the combo mapping used when writing, with index 0 for counting down
                // and index 1 for counting up.
                if (this.DelegateSpeechtimeViewer.SelectedDelegate.IndividualSpeechTimeSettings.CountDown)
                {
                    cboDelegateCountDown.SelectedIndex = 0;
                }
                else
                {
                    cboDelegateCountDown.SelectedIndex = 1;
                } 
            }
            else
            {
                // Unlike the group panel, every delegate control is reset here, including
                // include-chairman, reset-after-switch-off and the warning indicator. The combo is
                // left with no selection at -1.
                btnDelegateSpeechtimeOverride.IsChecked = false;
                btnDelegateSpeechtime.IsChecked = false;
                spiDelegateSpeechtime.Value = 0;
                spiDelegateWarningtime.Value = 0;
                chkDelegateIncludeChairman.IsChecked = false;
                chkDelegateCanExceed.IsChecked = false;
                chkDelegateAutoSwitchOff.IsChecked = false;
                chkDelegateResetTimerSwitchOff.IsChecked = false;
                ChkIndicateWarningTime.IsChecked = false;
                cboDelegateCountDown.SelectedIndex = -1;
             }

            // Re-enables write-back now that the controls reflect the new selection.
            _ignoreMeetinguserSpeechtimeChanges = false;
        }

        #endregion

        #region Online vote

        /// <summary>
        /// Start a new regular vote
        /// first check if an item is selected, 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DiscussionItem_Click(object sender, RoutedEventArgs e)
        {

            // A new debate vote goes directly below the selected agenda item. With nothing
            // selected it goes at the top of the agenda.
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            NewAgendaItemType type = NewAgendaItemType.DebateVote;

            if (selectedItem != null)
            {
                AddNewAgendaItem(selectedItem, NewAgendaItemPosition.BelowCurrent, ViewModel.Voting.AgendaItemTemplate, type);
            }
            else
            {
                AddNewAgendaItem(null, NewAgendaItemPosition.Top, ViewModel.Voting.AgendaItemTemplate, type);
            }
        }

        /// <summary>
        /// start a new Lecture item
        /// first check if an item is selected, 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LectureItem_Click(object sender, RoutedEventArgs e)
        {
            // Same placement rule for a lecture item: below the selection if there is one,
            // otherwise at the top. The current voting template is passed along unchanged.
            if (AgendaControl.SelectedItem != null)
            {
                AddNewAgendaItem(AgendaControl.SelectedItem, NewAgendaItemPosition.BelowCurrent, ViewModel.Voting.AgendaItemTemplate, NewAgendaItemType.Lecture);
            }
            else
            {
                AddNewAgendaItem(null, NewAgendaItemPosition.Top, ViewModel.Voting.AgendaItemTemplate, NewAgendaItemType.Lecture);
            }
        }

        /// <summary>
        /// start new paperless voting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VotingItem_Click(object sender, RoutedEventArgs e)
        {
            //Cannot start new voting while the voting template is being edited
            if (VoteTemplate.IsEditing)
            {
                // Opens the voting section so the template editor is visible alongside the
                // warning. The return then stops any agenda item from being added.
                VotingCollapse.IsExpanded = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("VotingTmptEditSaveFirst"),
                                LocalTextHelper.GetLocText("Warning"),
                                MessageButtonOption.OK,
                                MessageType.Warning,
                                this.Title);
                return;
            }

            AgendaItem selectedItem = AgendaControl.SelectedItem;
            NewAgendaItemType type = NewAgendaItemType.PaperlessVote;

            // Replaces a missing template with a fresh VotingTemplate and stores it back on the
            // view model. Later paperless votes then reuse that same object.
            ViewModel.Voting.AgendaItemTemplate = ViewModel.Voting.AgendaItemTemplate ?? new VotingTemplate();

            // Placement follows the other agenda handlers: below the selected item, or at the top
            // when nothing is selected.
            if (selectedItem != null)
            {
                AddNewAgendaItem(selectedItem, NewAgendaItemPosition.BelowCurrent, ViewModel.Voting.AgendaItemTemplate, type);
            }
            else
            {
                AddNewAgendaItem(null, NewAgendaItemPosition.Top, ViewModel.Voting.AgendaItemTemplate, type);
            }
        }
        #endregion    
    }
}
