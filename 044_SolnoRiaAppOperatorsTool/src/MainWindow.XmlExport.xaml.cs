/*
 * Two jobs are handled here: keeping the main tab control and ribbon in step, and exporting the
 * opened meeting to an XML file, plus a few toolbar handlers that check the vote master, edit the
 * title, or add discussion and voting agenda items. For export, ExportToXml_Click turns the three
 * checkbox properties into ExportMode flags and asks for a target path. WriteXml then writes the
 * Meeting element, its delegates and its agenda items. WriteAgendaItem recurses through the agenda
 * and calls small helpers that fill ref strings with localized labels, counts and signs. Every
 * step reads ViewModel.MeetingData.OpenedMeeting, and most methods log and swallow their own
 * exceptions, so one failing step does not stop the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.ServiceProcess;
using SolnoRia.ClientFramework;
using System.Media;
using System.Windows.Media.Animation;
using SolnoRia.ClientControls;
using Caliburn.Micro;
using System.Diagnostics;
using System.Text;
using System.Windows.Documents;
using System.ComponentModel.Composition;
using System.Windows.Shell;
using SolnoRia.ClientFramework.ViewModel;
using Fluent;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Room;
using WPFLocalizeExtension.Extensions;
using System.Text.RegularExpressions;
using SolnoRia.ClientFramework.ErsViewModel;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using NLog;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls.Primitives;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : RibbonWindow
                                    , INotifyPropertyChanged
                                    , IHandle<CentralUnitConnectionChanged>
                                    , IHandle<EventPublishServiceRecreated>
                                    , IHandle<DocumentConverting>
                                    , IHandle<DocumentConverted>
                                    , IHandle<DocumentReplaced>
                                    , IHandle<AdvancedSpeechTimerTemplateUpdated>
                                    , IHandle<AgendaItemActivated>
                                    , IHandle<AdvancedDelegateSpeechTimersUpdated>
                                    , IHandle<AdvancedGroupSpeechTimersUpdated>
                                    , IHandle<AdvancedSpeechTimerChanged>
                                    , IHandle<MeetingInstantSpeechTimerChanged>
                                    , IHandle<DelegatesRemovedFromGroup>
                                    , IHandle<CoconServiceConnectionChanged>
                                    , IHandle<RoomUpdated>
                                    , IHandle<MeetingDeleted>
                                    , IHandle<MeetingsUpdated>
                                    , IHandle<DelegateNameplateGenerated>
                                    , IHandle<MeetingProgressChanged>
                                    , IHandle<MeetingStateChanged>
                                    , IHandle<SeatSensitivityOffsetChanged>
    {

        // Keeps a hidden tab from staying selected. When the newly selected item of MainTabControl
        // is a TabItem that is not Visible, the first Visible TabItem in item order is selected
        // instead. If no item is visible, the selection is left as it is.
        private void ZalrorenRibbon_OnSelectedTabChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabSelected = MainTabControl.SelectedItem as TabItem;
            if (tabSelected != null && tabSelected.Visibility != Visibility.Visible)
            {
                // Non-TabItem entries are skipped by the cast check. The early return stops at the
                // first visible tab, so later visible tabs are never considered.
                foreach (var item in MainTabControl.Items)
                {
                    var tabItem = item as TabItem;
                    if (tabItem != null && tabItem.Visibility == Visibility.Visible)
                    {
                        tabItem.IsSelected = true;
                        return;
                    }
                }
            }
        }

        // Maps the content tab the user switched to onto its matching ribbon tab, and runs per-tab
        // refresh work such as loading field types or video streams. Failures, for example a null
        // opened meeting, are logged and do not reach WPF.
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged is a routed event that also bubbles up from selectors nested
                // inside the tabs, such as lists and combo boxes. Checking the added item against
                // these eight known tabs makes the handler ignore those inner selections.
                var tabItemList = new List<TabItem> { tiSynoptic, tiDelegate, tiAgenda, tiSpeechtime,
                tiVotingResult, tiScreenControl, TiMessageControl, tiDocuments };

                // Only the first added item is examined. A removal-only change leaves AddedItems
                // empty and is ignored.
                if (e.AddedItems.Count > 0 && ((IEnumerable<object>)tabItemList).Contains(e.AddedItems[0]))
                {

                    // The agenda case is a separate if rather than part of the else-if chain
                    // below. Because tiAgenda matches none of the later branches, the chain does
                    // nothing further for it.
                    if (e.AddedItems[0] == tiAgenda)
                    {
                        logger.Debug("change to agenda tab.");
                        // The voting ribbon tab is chosen only when all three hold: a voting item
                        // is active, voting management is shown, and the meeting state string is
                        // exactly "Running". Otherwise the plain agenda ribbon tab is used.
                        if (ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null &&
                            ViewModel.IsVotingMgmtShow &&
                            ViewModel.MeetingData.OpenedMeeting.State == "Running")
                        {
                            VotingTabItem.IsSelected = true;
                        }
                        else
                        {
                            rtiAgenda.IsSelected = true;
                        }
                        // Hide all meeting detail when change tap
                        ViewModel.MeetingData.HideAllDetailsCmd.Execute(null);
                        // This runs after the details are hidden, so the agenda view opens with
                        // item rows expanded but their detail panes collapsed.
                        ViewModel.MeetingData.ExpandAgendaItemsCmd.Execute(null);
                    }

                    // Screen control refreshes the video stream list only on an ERS connection and
                    // only once videoViewModel exists. Without those, only the ribbon tab changes.
                    if (e.AddedItems[0] == tiScreenControl)
                    {
                        logger.Debug("change to screen control tab.");
                        rtiScreenControl.IsSelected = true;
                        if (ViewModel.IsErsConnection && videoViewModel != null)
                        {
                            videoViewModel.GetVideoStreams();
                        }
                    }
                    else if (e.AddedItems[0] == tiSpeechtime)
                    {
                        logger.Debug("change to speech time tab.");
                        rtiSpeechTime.IsSelected = true;
                    }
                    else if (e.AddedItems[0] == TiMessageControl)
                    {
                        logger.Debug("change to message control tab.");
                        rtiMessageControl.IsSelected = true;
                    }
                    else if (e.AddedItems[0] == tiDelegate)
                    {
                        logger.Debug("change to delegate tab.");
                        // Field types are loaded from the view model before the delegate ribbon
                        // tab is shown, so the delegate viewer has its columns ready when it
                        // appears.
                        this.MeetingDelegatesViewer.GetFieldsTypes(ViewModel);
                        rtiDelegate.IsSelected = true;
                    }
                    else if (e.AddedItems[0] == tiSynoptic)
                    {
                        logger.Debug("change to synoptic tab.");
                        // If the synoptic viewer is not yet created, nothing happens here and the
                        // ribbon selection is left unchanged.
                        if (MeetingDelegatesViewerSynoptic != null)
                        {
                            MeetingDelegatesViewerSynoptic.GetFieldsTypes(ViewModel);

                            // In edit mode the synoptic tab shares the delegate ribbon tab.
                            // Outside edit mode it uses the home ribbon tab.
                            if (ViewModel.MeetingData.IsClientInEditMode)
                            {
                                rtiDelegate.IsSelected = true;
                            }
                            else
                            {
                                home.IsSelected = true;
                            }
                        }
                    }
                    else if (e.AddedItems[0] == tiDocuments)
                    {
                        logger.Debug("change to document tab.");
                        rtiDocument.IsSelected = true;
                    }
                    else if (e.AddedItems[0] == tiVotingResult)
                    {
                        logger.Debug("change to voting result tab.");
                        textureTab.IsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their message and swallowed, so a failed ribbon
                // switch leaves the previous ribbon tab selected.
                logger.Error(ex, ex.Message);
            }
        }

        // Reports whether this workstation is the vote master for the opened meeting. Both
        // conditions must hold: vote master use is enabled, and the stored vote master name equals
        // Environment.MachineName. Any exception, such as no opened meeting, gives false.
        public bool IsVoteMaster()
        {
            try
            {
                // The string == comparison is ordinal and case-sensitive, so the stored name must
                // match the machine name's exact casing.
                return ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed == true &&
                    ViewModel.MeetingData.OpenedMeeting.VoteMaster == Environment.MachineName;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        // ShowDialog is modal, so this handler blocks until the title editor closes. The editor
        // receives the same ViewModel and works on it directly.
        private void ChangeTitle_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("====>Change title button clicked" );
            var editTitle = new EditTitle(ViewModel);
            editTitle.ShowDialog();
        }

        // Turns the numeric BadgeOption (which units may join a vote) into a localized label.
        // Values 1 to 4 each select one resource key. Any other value returns the empty string,
        // and an exception returns null.
        private string GetJoinOption(VotingAgendaItem voting)
        {
            try
            {
                var joinString = "";
                if (voting.BadgeOption == 1)
                {
                    new LocTextExtension("Localization:Clients:OnlyBadge").ResolveLocalizedValue(out joinString);
                }
                if (voting.BadgeOption == 2)
                {
                    new LocTextExtension("Localization:Clients:OnlyAllocatedSeats").ResolveLocalizedValue(out joinString);
                }
                if (voting.BadgeOption == 3)
                {
                    new LocTextExtension("Localization:Clients:WithBadgeAndAllocatedSeats").ResolveLocalizedValue(out joinString);
                }
                if (voting.BadgeOption == 4)
                {
                    new LocTextExtension("Localization:Clients:AllVotingUnits").ResolveLocalizedValue(out joinString);
                }

                return joinString;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return null;
            }
        }

        // Fills the outcome of a finished vote into the caller's ref strings. The result message
        // is always taken, with null turned into "". The description and sign are set only when
        // the result's option Id matches one of the item's VotingOptions.
        private void GetOutCome(VotingAgendaItem voting, ref string description, ref string sign, ref string message)
        {
            try
            {
                // Message is assigned first, so it keeps its value even if a later line throws,
                // for example when VotingResultOption is null.
                message = voting.VotingAgendaItemResult.Message;
                if (message == null)
                {
                    message = "";
                }

                int votingOptionId = voting.VotingAgendaItemResult.VotingResultOption.Id;
                // The result only carries an option Id, so the full option, with its Description
                // and OptionChoice, is looked up in the item's own option list.
                var options = voting.VotingOptions.FirstOrDefault(y => y.Id == votingOptionId);

                if (options != null)
                {
                    description = options.Description;
                    // OptionChoice 0 to 4 maps to the signs "[++]", "[+]", "[0]", "[-]" and
                    // "[--]". Any other value leaves sign as the caller passed it. These signs
                    // have no inner spaces, unlike the per-user signs in WriteVotingDetails.
                    switch (options.OptionChoice)
                    {
                        case 0:
                            sign = "[++]";
                            break;
                        case 1:
                            sign = "[+]";
                            break;
                        case 2:
                            sign = "[0]";
                            break;
                        case 3:
                            sign = "[-]";
                            break;
                        case 4:
                            sign = "[--]";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
      
        }

        // Resolves the localized titles for who may see the overall result (options 1 to 4) and
        // the individual votes (options 1 to 5). Values outside those ranges leave the matching
        // ref string unchanged, which is "" when called from WriteAgendaItem.
        private void GetSecretOption(VotingAgendaItem voting, ref string overall, ref string individual)
        {
            try
            {
                if (voting.SeeOverallVoteResultOption == 1)
                {
                    new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle1").ResolveLocalizedValue(out overall); 
                }
                if (voting.SeeOverallVoteResultOption == 2)
                {
                    new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle2").ResolveLocalizedValue(out overall);
                }
                if (voting.SeeOverallVoteResultOption == 3)
                {
                    new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle3").ResolveLocalizedValue(out overall);
                }
                if (voting.SeeOverallVoteResultOption == 4)
                {
                    new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle4").ResolveLocalizedValue(out overall);
                }

                // The individual setting is resolved independently of the overall one, so either
                // string can be empty while the other is filled.
                if (voting.SeeIndividualVoteResultOption == 1)
                {
                    new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle1").ResolveLocalizedValue(out individual);
                }
                if (voting.SeeIndividualVoteResultOption == 2)
                {
                    new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle2").ResolveLocalizedValue(out individual);
                }
                if (voting.SeeIndividualVoteResultOption == 3)
                {
                    new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle3").ResolveLocalizedValue(out individual);
                }
                if (voting.SeeIndividualVoteResultOption == 4)
                {
                    new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle4").ResolveLocalizedValue(out individual);
                }
                if (voting.SeeIndividualVoteResultOption == 5)
                {
                    new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle5").ResolveLocalizedValue(out individual);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        // Returns the localized voted or not-voted label and reports through isVoted whether the
        // vote has ended. WriteAgendaItem uses that flag to decide whether result and attendance
        // sections are written.
        private string GetVotingState(VotingAgendaItem voting, ref bool isVoted)
        {
            try
            {
                var votingState = "";
                // Only the exact state "Ended" counts as voted. Any other state, including a
                // running vote or null, gives the not-voted label and false.
                if (voting.VoteState == "Ended")
                {
                    new LocTextExtension("Localization:Clients:Voted").ResolveLocalizedValue(out votingState);
                    isVoted = true;
                }
                else
                {
                    new LocTextExtension("Localization:Clients:DidNotVoted").ResolveLocalizedValue(out votingState);
                    isVoted = false;
                }
                return votingState;
            }
            catch (Exception ex)
            {
                // On an exception isVoted keeps the caller's value (false in WriteAgendaItem), so
                // no result sections are written for that item.
                logger.Error(ex, ex.Message);
                return "";
            }
        }

        // Formats each count-and-weight pair of the vote result as "count/weight". For example, 12
        // delegates with total weight 15.5 gives "12/15.5". WriteAgendaItem later splits these
        // strings on '/' to rebuild two attributes.
        private void GetVotingResult(VotingAgendaItem voting, ref string totalVoted, ref string notVoted, 
                                        ref string entiredVote)
        {
            try
            {
                // The weight is formatted with the current culture. The separator '/' stays
                // unambiguous because culture formatting of a number does not produce that
                // character.
                entiredVote = voting.VotingAgendaItemResult.Total.Count.ToString() + "/"
                              + voting.VotingAgendaItemResult.Total.Weight.ToString();
                totalVoted = voting.VotingAgendaItemResult.Voted.Count.ToString() + "/"
                              + voting.VotingAgendaItemResult.Voted.Weight.ToString();
                notVoted = voting.VotingAgendaItemResult.NotVoted.Count.ToString() + "/"
                              + voting.VotingAgendaItemResult.NotVoted.Weight.ToString();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
           
        }

        // Writes one User element per voting detail that has a voted option, into the
        // VotingDetails element the caller has opened. Details with no voted option produce no
        // element.
        private void WriteVotingDetails(VotingAgendaItem voting, XmlTextWriter xmlDoc)
        {
            try
            {
                // Name, first name, groups and weight are reassigned on every iteration in both
                // branches below, so values from one user do not leak into the next.
                var sign = "";
                var mGroup = "";
                var name = "";
                var firstName = "";
                var option = "";
                double? weight = 0;
                var sysUnitId = "";


                foreach (var votingDetail in voting.VotingDetails)
                {
                    // The same counter variable first holds the system unit id and is then reused
                    // below for the option choice number.
                    var counter = votingDetail.SystemUnitId;
                    sysUnitId = counter.ToString();
                    if (votingDetail.VoteUser != null)
                    {
                        name = votingDetail.VoteUser.User.Name;
                        firstName = votingDetail.VoteUser.User.FirstName;
                        // Group names are concatenated in brackets with no separator. For example,
                        // groups "A" and "B" give "[A][B]", and no groups give "".
                        mGroup = votingDetail.VoteUser.MeetingGroups.Aggregate(
                                        "", (current, group) => current + "[" + group.Group.Name + "]");
                        weight = votingDetail.VoteUser.User.VotingWeight;
                    }
                    else
                    {
                        name = "";
                        firstName = "";
                        mGroup = "";
                        weight = 0;
                    }

                    // The option description comes from the detail's own VotedOption. The sign
                    // needs the matching entry in the item's option list, because only that entry
                    // carries OptionChoice.
                    if (votingDetail.VotedOption != null)
                    {
                        option = votingDetail.VotedOption.Description;

                        var voListOpt = voting.VotingOptions.FirstOrDefault(y => y.Id == votingDetail.VotedOption.Id);
                        if (voListOpt != null && voListOpt.OptionChoice != null)
                        {
                            // OptionChoice 0 to 4 maps to signs padded with spaces, such as "[ +
                            // ]", unlike GetOutCome's "[+]".
                            counter = voListOpt.OptionChoice.Value;
                            switch (counter)
                            {
                                case 0:
                                    sign = "[++]";
                                    break;
                                case 1:
                                    sign = "[ + ]";
                                    break;
                                case 2:
                                    sign = "[ 0 ]";
                                    break;
                                case 3:
                                    sign = "[ - ]";
                                    break;
                                case 4:
                                    sign = "[--]";
                                    break;
                            }
                        }

                        // The OptionChoice attribute joins description and sign with no space; for
                        // example "Yes" with choice 0 becomes "Yes[++]".
                        xmlDoc.WriteStartElement("User");
                        xmlDoc.WriteAttributeString("Name", name);
                        xmlDoc.WriteAttributeString("FirstName", firstName);
                        xmlDoc.WriteAttributeString("Groups", mGroup);
                        xmlDoc.WriteAttributeString("SystemUnitId", sysUnitId);
                        xmlDoc.WriteAttributeString("OptionChoice", option + sign);
                        // Weight is a nullable double, so a user with no voting weight writes an
                        // empty attribute rather than 0.
                        xmlDoc.WriteAttributeString("Weight", weight.ToString());
                        xmlDoc.WriteEndElement();

                    }
                } 
            }
            catch(Exception ex)
            {
                logger.Error(ex,ex.Message);
            }

        }

        // Writes one agenda item and then all its descendants. The element name depends on the
        // runtime type: LectureAgendaItem, VotingAgendaItem, or DiscussionAgendaItem for any other
        // type. Each call catches its own exceptions, so a failing child is logged and the
        // parent's loop goes on with the next sibling.
        private void WriteAgendaItem(XmlTextWriter xmlDoc, AgendaItem agendaItem, ExportMode mode)
        {
            try
            {
                // XmlTextWriter does not indent by default, so each element is framed with
                // explicit "\n" whitespace to put it on its own line.
                if (agendaItem is LecturerAgendaItem)
                {
                    //Switch to next line
                    xmlDoc.WriteWhitespace("\n");

                    xmlDoc.WriteStartElement("LectureAgendaItem");
                    xmlDoc.WriteAttributeString("Title", agendaItem.Title);
                    xmlDoc.WriteAttributeString("Description", agendaItem.Description);
                    xmlDoc.WriteEndElement();

                    //Switch to next line
                    xmlDoc.WriteWhitespace("\n");
                }
                else if (agendaItem is VotingAgendaItem)
                {
                    // The join, state and visibility labels are resolved before the element is
                    // started, because attributes can only be written right after
                    // WriteStartElement.
                    var voting = agendaItem as VotingAgendaItem;
                    var join = GetJoinOption(voting);
                    var overall = "";
                    var individual = "";
                    bool isVoted = false;
                    // GetVotingState must run before the result block, since isVoted decides
                    // whether any nested result or attendance elements are written.
                    var votingState = GetVotingState(voting, ref isVoted);
                    GetSecretOption(voting, ref overall, ref individual);

                    //Switch to next line
                    xmlDoc.WriteWhitespace("\n");

                    // All attributes have to be written here, before the first WriteWhitespace or
                    // nested element. After content has been written, the writer rejects further
                    // attributes, so any new attribute belongs in this group.
                    xmlDoc.WriteStartElement("VotingAgendaItem");
                    xmlDoc.WriteAttributeString("Title", agendaItem.Title);
                    xmlDoc.WriteAttributeString("Description", agendaItem.Description);
                    xmlDoc.WriteAttributeString("ParticipateOption", join);
                    xmlDoc.WriteAttributeString("OverallSeeOption", overall);
                    xmlDoc.WriteAttributeString("IndividualSeeOption", individual);
                    xmlDoc.WriteAttributeString("State", votingState);

                    // Both nested sections need the vote to have ended. Each is then enabled by
                    // its own flag, so either, both or neither may appear inside the element.
                    if(isVoted)
                    {
                        if(mode.HasFlag(ExportMode.VotingResult))
                        {
                        var votedDel = "";
                        var notVoteDel = "";
                        var entiredVote = "";
                        var sign = "";
                        var description = "";
                        var message = "";

                        // Both helpers work through ref parameters. Any value a helper does not
                        // set keeps its "" default.
                        GetVotingResult(voting, ref votedDel, ref notVoteDel, ref entiredVote);
                        GetOutCome(voting, ref description, ref sign, ref message);

                        //Switch to next line
                        xmlDoc.WriteWhitespace("\n");

                        xmlDoc.WriteStartElement("VotingResult");
                        xmlDoc.WriteWhitespace("\n");


                        xmlDoc.WriteStartElement("TotalVoted");
                        // Each formatted pair is split back apart. For example "12/15.5" gives
                        // Delegates="12" and Weight="15.5".
                        xmlDoc.WriteAttributeString("Delegates", votedDel.Split('/')[0]);
                        xmlDoc.WriteAttributeString("Weight", votedDel.Split('/')[1]);
                        xmlDoc.WriteEndElement();

                        xmlDoc.WriteStartElement("NotVoted");
                        xmlDoc.WriteAttributeString("Delegates", notVoteDel.Split('/')[0]);
                        xmlDoc.WriteAttributeString("Weight", notVoteDel.Split('/')[1]);
                        xmlDoc.WriteEndElement();

                        xmlDoc.WriteStartElement("EntiredVote");
                        xmlDoc.WriteAttributeString("Delegates", entiredVote.Split('/')[0]);
                        xmlDoc.WriteAttributeString("Weight", entiredVote.Split('/')[1]);
                        xmlDoc.WriteEndElement();

                        xmlDoc.WriteStartElement("OutCome");
                        xmlDoc.WriteAttributeString("OptionDescription", description);
                        xmlDoc.WriteAttributeString("OptionSign", sign);
                        xmlDoc.WriteAttributeString("Message", message);
                        xmlDoc.WriteEndElement();

                        // This closes VotingResult after its four child elements, TotalVoted,
                        // NotVoted, EntiredVote and OutCome.
                        xmlDoc.WriteEndElement();
                    }

                        // The attendance list wraps the per-user rows from WriteVotingDetails in a
                        // VotingDetails element inside the voting item.
                        if(mode.HasFlag(ExportMode.AttendanceList))
                        {
                            //Switch to next line
                            xmlDoc.WriteWhitespace("\n");

                            xmlDoc.WriteStartElement("VotingDetails");
                            WriteVotingDetails(voting, xmlDoc);
                            xmlDoc.WriteEndElement();
                        }
                    }



                    // This closes the VotingAgendaItem element itself. It is reached whether or
                    // not either nested section was written.
                    xmlDoc.WriteEndElement();

                    //Switch to next line
                    xmlDoc.WriteWhitespace("\n");
                }
                else
                {
                    //Switch to next line
                    xmlDoc.WriteWhitespace("\n");
                    // Any item that is neither a lecturer nor a voting item is exported as a
                    // discussion item with only a title and a description.
                    xmlDoc.WriteStartElement("DiscussionAgendaItem");
                    xmlDoc.WriteAttributeString("Title", agendaItem.Title);
                    xmlDoc.WriteAttributeString("Description", agendaItem.Description);
                    xmlDoc.WriteEndElement();
                    //Switch to next line
                    xmlDoc.WriteWhitespace("\n");
                }

                // Children are written after the parent element has been closed, so the hierarchy
                // is flattened into siblings in depth-first order. For example, item A with child
                // B gives A's element followed by B's element, with B not nested inside A.
                if (agendaItem.Children != null)
                {
                    foreach (var children in agendaItem.Children)
                    {
                        WriteAgendaItem(xmlDoc, children, mode);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here leaves the rest of this item unwritten, but the caller keeps
                // writing the remaining items.
                logger.Error(ex, ex.Message);
            }
        }

        // Writes the opened meeting to filePath as XML, with Meeting as the root element. The root
        // and its Title, Date, Begin and End attributes are always written. The Delegates and
        // AgendaItems sections, and therefore any voting results and attendance lists, are written
        // only when the MeetingAgenda flag is set. So mode VotingResult|AttendanceList (0x06) on
        // its own yields an empty Meeting element.
        private void WriteXml(string filePath, ExportMode mode)
        {
            try
            {
                // Either way, an empty file exists at the path before the writer opens it, so no
                // content from an earlier export remains.
                if (!File.Exists(filePath))
                {
                    File.Create(filePath).Close();
                }
                else
                {
                    File.Delete(filePath);
                    File.Create(filePath).Close();
                }

                logger.Info("======>Start to Write meeting to xml file");
                // The file is written in the GB2312 encoding, which the XML declaration from
                // WriteStartDocument also names. Readers must decode it with that code page.
                var xmlDoc = new XmlTextWriter(filePath, Encoding.GetEncoding("GB2312"));

                xmlDoc.WriteStartDocument();

                var meeting = ViewModel.MeetingData.OpenedMeeting;
                var delegates = meeting.MeetingUsers;
                var items = meeting.Agenda.AgendaItems;
                string title = meeting.Title;
                // Start.Value throws when the meeting has no start time; the catch below then logs
                // it and no further content is written. The date uses a fixed year-month-day
                // pattern, while the times use the current culture's short time format.
                string date = meeting.Start.Value.ToString("yyyy-MM-dd");
                string begin = meeting.Start.Value.ToShortTimeString();
                string end = "";
                // End is filled only for a meeting whose state is exactly "Ended". Running or
                // planned meetings get an empty End attribute.
                if (meeting.State == "Ended")
                {
                    end = meeting.End.Value.ToShortTimeString();
                }

                // Meeting's attributes are all written before any child or whitespace, for the
                // same attribute-ordering rule as in WriteAgendaItem.
                xmlDoc.WriteStartElement("Meeting");
                xmlDoc.WriteAttributeString("Title", title);
                xmlDoc.WriteAttributeString("Date", date);
                xmlDoc.WriteAttributeString("Begin", begin);
                xmlDoc.WriteAttributeString("End", end);

                // Delegates and agenda items are both part of the agenda section; the other two
                // flags only refine what each voting item contains.
                if (mode.HasFlag(ExportMode.MeetingAgenda))
                {
                    // A null or empty delegate list writes no Delegates element at all, not an
                    // empty one.
                    if (delegates != null && delegates.Count > 0)
                    {
                        xmlDoc.WriteWhitespace("\n");

                        xmlDoc.WriteStartElement("Delegates");
                        foreach (var del in delegates)
                        {
                            var id = del.Id.ToString();
                            var title1 = del.User.Title;
                            var name = del.User.Name;
                            var firstName = del.User.FirstName;
                            // Seat and badge number fall back to "" when missing, so those
                            // attributes are always present on each Delegate.
                            var seatName = del.Seat == null ? "" : del.Seat.Name;
                            var badgeNumber = del.User.BadgeNumber ?? "";

                            //Switch to next line
                            xmlDoc.WriteWhitespace("\n");

                            xmlDoc.WriteStartElement("Delegate");
                            xmlDoc.WriteAttributeString("Id", id);
                            xmlDoc.WriteAttributeString("Title", title1);
                            xmlDoc.WriteAttributeString("Name", name);
                            xmlDoc.WriteAttributeString("FirstName", firstName);
                            xmlDoc.WriteAttributeString("SeatName", seatName);
                            xmlDoc.WriteAttributeString("BadgeNumber", badgeNumber);
                            xmlDoc.WriteEndElement();

                        }

                        // This closes Delegates. It must happen before AgendaItems is started so
                        // that both sit directly under Meeting.
                        xmlDoc.WriteEndElement(); /* Move up state from "Delegateds" to "Meeting" */
                    }

                    // An agenda with no items writes no AgendaItems element.
                    if(items.Count > 0)
                    {
                        logger.Info("Start to write agenda item into xml");
                        xmlDoc.WriteWhitespace("\n");
                        xmlDoc.WriteStartElement("AgendaItems");
                        foreach (var agendaItem in items)
                        {
                            // Only top-level items are passed here; WriteAgendaItem writes their
                            // descendants itself.
                            WriteAgendaItem(xmlDoc, agendaItem, mode);
                        }
                        xmlDoc.WriteEndElement();

                    }

                }

                //The <Meeting> must finish when write all xml contents.
                xmlDoc.WriteFullEndElement();  /* Move Meeting state from "AgendItems" to "xmlDoc" */
                // The root Meeting was closed just before with WriteFullEndElement, which writes
                // an explicit end tag even when the element has no content. WriteEndDocument then
                // ends the document.
                xmlDoc.WriteEndDocument();
                // Closing flushes buffered output to the file and releases it. Before this point
                // the file may be incomplete on disk.
                xmlDoc.Close();
            }
            catch (Exception ex)
            {
                // An exception here is logged, and the file may keep whatever was written up to
                // that point.
                logger.Error(ex, ex.Message);
            }

        }

        // Each member is a distinct bit, so the members combine with | and are tested with
        // HasFlag. For example, MeetingAgenda|AttendanceList is 0x05.
        [Flags]
        private enum ExportMode
        {
            MeetingAgenda   = 0x01,
            VotingResult    = 0x02,
            AttendanceList  = 0x04
        };

        // Collects the export options and target file, then hands them to WriteXml. Nothing
        // happens when all three checkboxes are cleared or the save dialog is cancelled.
        private void ExportToXml_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                logger.Info("=======> Export meeting to xml button clicked" );
                // With no section chosen the export is skipped before any dialog opens.
                if (!MeetingAgendaChecked && !VotingResultChecked && !AttendanceListChecked)
                {
                    return;
                }
                
                // RestoreDirectory makes the dialog restore the process's current directory after
                // it closes, so choosing a folder here does not change relative paths elsewhere.
                SaveFileDialog save = new SaveFileDialog
                {
                    Filter = "Xml file(*.Xml)|*.Xml",
                    RestoreDirectory = true
                };

                if (save.ShowDialog() == true)
                {
                    string filePath = save.FileName;

                    // The file name is the text after the last backslash. Its only use is the
                    // emptiness check below.
                    string fileName = filePath.Substring(filePath.LastIndexOf("\\") + 1);

                    // The mode starts at 0. The first flag is assigned with = and the rest are
                    // added with |=, so checking agenda and voting result gives 0x03.
                    ExportMode exportMode = 0;
                    if (!String.IsNullOrEmpty(filePath) && !String.IsNullOrEmpty(fileName))
                    {
                        if (MeetingAgendaChecked)
                        {
                            exportMode = ExportMode.MeetingAgenda;
                        }
                        if (VotingResultChecked)
                        {
                            exportMode |= ExportMode.VotingResult;
                        }
                        if (AttendanceListChecked)
                        {
                            exportMode |= ExportMode.AttendanceList;
                        }

                        // WriteXml replaces any existing file at this path.
                        WriteXml(filePath, exportMode);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex,ex.Message);
            }

        }

        // Adds a discussion item built from the current agenda item template. With a selected
        // agenda item it is inserted around that item; otherwise it is appended at the end. The
        // last CreateAgendaItem argument follows whether a selection exists.
        private async void DiscussionItem_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("add discussion item.");
            var selectedItem = AgendaControl.SelectedItem;
            NewAgendaItemType newAgendaItemType = NewAgendaItemType.Discussion;
            if (selectedItem != null)
            {
                await this.AddNewAgendaItem(selectedItem, NewAgendaItemPosition.Around, this.CreateAgendaItem(ViewModel.Voting.AgendaItemTemplate, newAgendaItemType, true));
            }
            else
            {
                await this.AddNewAgendaItem(null, NewAgendaItemPosition.Last, this.CreateAgendaItem(ViewModel.Voting.AgendaItemTemplate, newAgendaItemType, false));
            }
        }

        // Adds a voting agenda item in the same way as DiscussionItem_Click, but only when the
        // voting template is not being edited.
        private async void VotingItem_Click(object sender, RoutedEventArgs e)
        {
            // While the template is being edited, the template panel is expanded and a warning
            // shown, and the handler returns. No item is added, whichever button the user presses,
            // because the box's result is not read.
            if (VoteTemplate.IsEditing)
            {
                logger.Debug("voting template is editing.");
                //显示投票模板
                VotingCollapse.IsExpanded = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("VotingTmptEditSaveFirst"), LocalTextHelper.GetLocText("Warning"), MessageButtonOption.YesNo, MessageType.Warning, Title);
                return;
            }
            else
            {
                logger.Debug("add voting item.");
                var selectedItem = AgendaControl.SelectedItem;
                NewAgendaItemType newAgendaItemType = NewAgendaItemType.Voting;
                // A missing template is replaced with a new default VotingTemplate, which is also
                // stored on the view model, so CreateAgendaItem always receives one.
                if (ViewModel.Voting.AgendaItemTemplate == null)
                {
                    ViewModel.Voting.AgendaItemTemplate = new VotingTemplate();
                }
                // Placement follows the same rule as for discussion items: around the selection
                // when there is one, otherwise last.
                if (selectedItem != null)
                {
                    await this.AddNewAgendaItem(selectedItem, NewAgendaItemPosition.Around, this.CreateAgendaItem(ViewModel.Voting.AgendaItemTemplate, newAgendaItemType, true));
                }
                else
                {
                    await this.AddNewAgendaItem(null, NewAgendaItemPosition.Last, this.CreateAgendaItem(ViewModel.Voting.AgendaItemTemplate, newAgendaItemType, false));
                }
            }
        }


    }
}
