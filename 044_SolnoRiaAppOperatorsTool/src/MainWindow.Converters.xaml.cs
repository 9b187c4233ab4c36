/*
 * Adds a voting agenda item from a template button and clears the busy state when an asynchronous
 * document write ends. It also defines three WPF multi-value converters that reduce several bound
 * values to one bool. The click handler gets the item's title from a dialog and switches the
 * voting state through the view model. It then inserts the new agenda item next to the current
 * selection and asks the service to activate it. The converters hold no state and return false
 * rather than throwing when their inputs are missing or malformed.
 */
using SolnoRia.App.OperatorsTool.Controls;
using SolnoRia.App.OperatorsTool.DelegateManagementConverter;
using SolnoRia.App.OperatorsTool.Properties;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using Fluent;
using NLog;
using NLog.Fluent;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents.Serialization;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Fluent.RibbonWindow, INotifyPropertyChanged,                                      
                                      Caliburn.Micro.IHandle<CentralUnitConnectionChanged>,
                                      Caliburn.Micro.IHandle<EventPublishServiceRecreated>,
                                      Caliburn.Micro.IHandle<DocumentConverting>,
                                      Caliburn.Micro.IHandle<DocumentConverted>,
                                      Caliburn.Micro.IHandle<DocumentReplaced>,
                                      Caliburn.Micro.IHandle<AdvancedSpeechTimerTemplateUpdated>,
                                      Caliburn.Micro.IHandle<AgendaItemActivated>,
                                      Caliburn.Micro.IHandle<AdvancedDelegateSpeechTimersUpdated>,
                                      Caliburn.Micro.IHandle<AdvancedGroupSpeechTimersUpdated>,
                                      Caliburn.Micro.IHandle<AdvancedSpeechTimerChanged>,
                                      Caliburn.Micro.IHandle<MeetingInstantSpeechTimerChanged>,
                                      Caliburn.Micro.IHandle<DelegatesRemovedFromGroup>,
                                      Caliburn.Micro.IHandle<CoconServiceConnectionChanged>,
                                      Caliburn.Micro.IHandle<RoomUpdated>, Caliburn.Micro.IHandle<MeetingDeleted>,
                                      Caliburn.Micro.IHandle<MeetingsUpdated>,
                                      Caliburn.Micro.IHandle<DelegateNameplateGenerated>,
                                      Caliburn.Micro.IHandle<MeetingProgressChanged>,
                                      Caliburn.Micro.IHandle<MeetingStateChanged>,
                                      Caliburn.Micro.IHandle<SeatSensitivityOffsetChanged>
    {
        #region Fields

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion Fields

        #region Methods

        // Called for both finished and cancelled writes, so the busy state is cleared whichever
        // way the write ends.
        private void OnWritingCompleted(object obj, WritingCompletedEventArgs args)
        {
            ShowBusy(false);
        }

        private void OnWritingCancelled(object obj, WritingCancelledEventArgs args)
        {
            ShowBusy(false);
        }

        #endregion Methods

        

        async private void VotingTemplateButton_Click(object sender, RoutedEventArgs e)
        {
            // Blocks while the voting template is being edited and expands the voting section so
            // the unsaved edit is visible behind the warning.
            if (VoteTemplate.IsEditing)
            {
                logger.Debug("voting template is editing.");
                VotingCollapse.IsExpanded = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("VotingTmptEditSaveFirst"),
                    LocalTextHelper.GetLocText("Warning"),
                    MessageButtonOption.OK, MessageType.Info, Title);
                return;
            }

            // The button's Content is used below as the template title, so only Button senders are
            // handled.
            if (!(sender is System.Windows.Controls.Button source)) return;

            instanceDrop1.IsDropDownOpen = false;
            instanceDrop2.IsDropDownOpen = false;

            string sessionStarted = LocalTextHelper.GetLocText("VotingSessionStarted");
            string title = source.Content.ToString();
            VotingTitleEdit dialog = new VotingTitleEdit(title);
            bool? dialogResult = dialog.ShowDialog();
            // Both the dialog result and the dialog's own MsgBoxResult must confirm before
            // anything changes, so closing or cancelling the dialog leaves the voting state
            // untouched.
            if (!dialogResult.Value) return;

            if (dialog.MsgBoxResult != MessageBoxResult.OK) return;

            // The voting state is switched before any agenda item is created, so a refused switch
            // leaves the agenda unchanged.
            if (!ViewModel.Voting.SwitchVotingState(sessionStarted)) return;

            // Looks up the template whose Title equals the clicked button's text. SingleOrDefault
            // gives null when none matches and throws when several do.
            var votingTemplate = ViewModel.Voting.VotingTemplates.SingleOrDefault(y => y.Title == title);
            // The view model keeps a copy that still has the template's own title. A second copy
            // carries the title entered in the dialog and becomes the new agenda item.
            ViewModel.Voting.AgendaItemTemplate = new VotingTemplate(votingTemplate);
            VotingTemplate newVotingTemplate = new VotingTemplate(votingTemplate) { Title = dialog.VotingTitle };
            
            // With nothing selected in the agenda control, the new item is placed after the
            // meeting's active voting agenda item.
            var selectedAgendaItem = AgendaControl.SelectedItem ??
                ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;
            // The last CreateAgendaItem argument is true when the reference item has a ParentId.
            // The new item is inserted after it and its returned id is then activated through the
            // service.
            int addedAgendaItemId = await AddNewAgendaItem(selectedAgendaItem, NewAgendaItemPosition.After,
                CreateAgendaItem(newVotingTemplate, NewAgendaItemType.Default, selectedAgendaItem?.ParentId != null));
            Service<ICoCoSService>.Use(service => service.ActivateSelectedItem(addedAgendaItemId));
        }
    }

    namespace DelegateManagementConverter
    {
        public class SelectedItemsToBoolConverter : IMultiValueConverter
        {
            /// <summary>
            /// Expects five values: the selected users, a Status, a Unit, an override flag and the
            /// override result. For example, one selected user, Status not SENSING, a Unit, and
            /// false gives true. Two selected users give false.
            /// </summary>
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                try
                {
                    // Fewer than five bound values, or a cast failure caught below, yields false
                    // instead of an exception.
                    if (values.Count() < 5) return false;
                    ObservableCollection<User> selectedDelegate = values[0] as ObservableCollection<User>;
                    if (selectedDelegate == null) return false;
                    // When the flag at index 3 is true, the value at index 4 is returned as is and
                    // the later checks are skipped.
                    if ((bool) values[3]) return (bool) values[4];
                    if (values[2] == null) return false;
                    if (!(values[2] is Unit)) return false;
                    if (!(values[1] is Status)) return false;

                    Status unitStatus = (Status) values[1];
                    if (selectedDelegate.Count == 1 && unitStatus != Status.SENSING) return true;
                }
                catch (Exception)
                {
                    return false;
                }
                return false;
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        public class MultipleBoolConverter : IMultiValueConverter
        {
            /// <summary>
            /// With more than two values, the value at index 2 acts inverted and every other value
            /// must be true. For example, [true, true, false] gives true and [true, true, true]
            /// gives false. With two or fewer values all must be true, and an empty array gives
            /// true.
            /// </summary>
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (values.Count() > 2)
                {
                    foreach (var i in values)
                    {
                        // The inverted slot is found by reference equality with values[2], not by
                        // its position in the loop.
                        if (i != values[2])//enable binding
                        {
                            // Null or any text that does not parse as a bool counts as a failed
                            // condition.
                            if (!Boolean.TryParse(i?.ToString() ?? "", out bool result))
                                return false;
                            if (result == false)
                                return false;
                        }
                        else//visible binding
                        {
                            if (!Boolean.TryParse(i?.ToString() ?? "", out bool result))
                                return false;
                            if (result == true)//invert
                                return false;
                        }
                    }
                    return true;
                }
                else
                {
                    foreach (var i in values)
                    {
                        if (!Boolean.TryParse(i?.ToString() ?? "", out bool result))
                            return false;
                        if (result == false)
                            return false;
                    }
                    return true;
                }
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        public class UserInGroupConverter : IMultiValueConverter
        {
            /// <summary>
            /// Gives true when the User in values[0] belongs to a group whose Id equals values[1],
            /// which is parsed from its string form. For example, a group id of "7" matches a user
            /// group with Id 7.
            /// </summary>
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                User user = values[0] as User;
                bool isCorrectId = Int32.TryParse(values[1]?.ToString() ?? "", out int groupId);
                // A missing user or a group id that is not an integer gives false, as does a user
                // whose Groups is null.
                if (user == null || !isCorrectId)
                    return false;

                if (user.Groups == null)
                    return false;

                if (user.Groups.Where(x => x.Id == groupId).FirstOrDefault() != null)
                    return true;

                return false;
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
