/*
 * Imports and exports meetings as Word documents through a MEF-exported meeting plugin. Saving
 * hands the meeting to WordExporter. Loading parses the file with WordImporter and writes its
 * title, description, times, settings and agenda into the view model's opened meeting in place.
 * SetMeetingSetting copies only the settings the file provides, and the caller refreshes the
 * meeting afterwards. Agenda items are built recursively by AddAgendaInformationIntoMeeting, which
 * shares one running id counter across the whole tree, and the file's delegates are matched by
 * name against the supplied users and sorted into matched, missing and duplicated results.
 */
namespace WordMeetingPlugin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    using ClientPluginShared;

    using SolnoRia.ClientFramework.Service;
    using ObjectState = SolnoRia.DataAccess.ObjectState;

    /// <summary>
    /// MEF exposes this class as an IMeetingPlugin under the contract name
    /// ImportExportMeetingPlugin, so only imports asking for that name receive it.
    /// </summary>
    [Export("ImportExportMeetingPlugin", typeof(IMeetingPlugin))]
    public class WordMeetingWorkerPlugin : IMeetingPlugin
    {
        #region Public Properties

        public PluginType Type => PluginType.Word;

        /// <summary>
        /// Returned as a wildcard pattern, including the asterisk.
        /// </summary>
        public string FileExtension => "*.docx";

        #endregion

        #region Public Methods and Operators

        public void SaveMeeting(Meeting meeting, string filename)
        {
            WordExporter.Save(meeting, filename);
        }
        
        /// <summary>
        /// Changes the view model's opened meeting directly and returns the file's delegates that
        /// matched exactly one known user; the out lists report the rest.
        /// </summary>
        public ICollection<DelegateInfo> LoadMeeting(string filename, SolnoRia.ClientFramework.ClientViewModel viewModel, List<User> allDelegates, List<Group> allGroups, out List<DelegateInfo> missingDelegates, out List<DelegateInfo> duplicatedDelegates, out List<GroupInfo> missingGroups)
        {
            var meetingInformation = WordImporter.Parse(filename);
            missingDelegates = new List<DelegateInfo>();
            duplicatedDelegates = new List<DelegateInfo>();
            // Groups are not resolved by this import, so callers receive null for missingGroups
            // rather than an empty list.
            missingGroups = null;

            var meeting = viewModel.MeetingData.OpenedMeeting;
            meeting.Title = meetingInformation.Title;

            // An empty description in the file leaves the meeting's current description unchanged,
            // unlike the title, which is always overwritten.
            if (!string.IsNullOrEmpty(meetingInformation.Description))
            {
                meeting.Description = meetingInformation.Description;
            }

            meeting.Start = meetingInformation.StartTime;
            // Only a start is taken from the file, and the end is fixed two hours later, e.g.
            // 09:00 gives 11:00.
            meeting.End = meetingInformation.StartTime.AddHours(2);
            this.SetMeetingSetting(meeting, meetingInformation);
            // Called after SetMeetingSetting has written the imported values.
            meeting.RefreshMeetingSettings();

            if (meetingInformation.AgendaCollection != null && meetingInformation.AgendaCollection.Any())
            {
                // The existing agenda is replaced only when the file has at least one agenda item;
                // an empty or missing agenda keeps the current items.
                meeting.Agenda.AgendaItems.Clear();
                // Starts at zero because each call increments before assigning, so the first item
                // gets id 1.
                var itemId = 0;
                foreach (var agendaInformation in meetingInformation.AgendaCollection)
                {
                    this.AddAgendaInformationIntoMeeting(ref itemId, meeting, agendaInformation, viewModel, null);
                }
            }

            var delegateInfoList = new List<DelegateInfo>();
            foreach (var delegateInfo in meetingInformation.DelegateCollection)
            {
                if (meeting.MeetingUsers == null)
                {
                    meeting.MeetingUsers = new System.Collections.ObjectModel.ObservableCollection<MeetingUser>();
                }

                // Users match on exact, case-sensitive Name and FirstName; the query is lazy and
                // is evaluated again by Count and FirstOrDefault.
                var users = allDelegates.Where(x => x.Name.Equals(delegateInfo.Name) && x.FirstName.Equals(delegateInfo.FirstName));
                // An ambiguous name is reported as duplicated instead of being guessed, and Count
                // tracks how many file entries hit that name: two users sharing the name and three
                // entries for it in the file give one entry with Count 3.
                if (users.Count() > 1)
                {
                    var duplicatedDelegateInfo = duplicatedDelegates.SingleOrDefault(x => x.Name.Equals(delegateInfo.Name) && x.FirstName.Equals(delegateInfo.FirstName));
                    if (duplicatedDelegateInfo == null)
                    {
                        duplicatedDelegates.Add(new DelegateInfo { FirstName = delegateInfo.FirstName, Name = delegateInfo.Name, Count = 1 });
                    }
                    else
                    {
                        duplicatedDelegateInfo.Count++;
                    }

                    continue;
                }

                // Here users holds zero or one match, so null means the name is unknown.
                var user = users.FirstOrDefault();
                if (user == null)
                {
                    // Each missing name is listed once, however often the file repeats it.
                    if (missingDelegates != null && !missingDelegates.Any(x => x.Name.Equals(delegateInfo.Name) && x.FirstName.Equals(delegateInfo.FirstName)))
                    {
                        missingDelegates.Add(new DelegateInfo { Name = delegateInfo.Name, FirstName = delegateInfo.FirstName });
                    }
                }
                else
                {
                    // Not deduplicated, so a name repeated in the file that matches one user
                    // appears that many times in the result.
                    delegateInfoList.Add(new DelegateInfo { Name = delegateInfo.Name, FirstName = delegateInfo.FirstName });
                }
            }

            return delegateInfoList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies each nullable setting only when the file provides it and keeps the meeting's
        /// current value otherwise; nothing changes when MeetingSetting is null.
        /// </summary>
        private void SetMeetingSetting(Meeting meeting, MeetingInformation meetingInfo)
        {
            if (meetingInfo.MeetingSetting != null)
            {
                if (meetingInfo.MeetingSetting.MeetingAuthenticationMod.HasValue)
                {
                    meeting.MeetingAuthenticationMod = meetingInfo.MeetingSetting.MeetingAuthenticationMod.Value;
                }

                if (meetingInfo.MeetingSetting.MeetingAuthenticationType.HasValue)
                {
                    meeting.MeetingAuthenticationType = meetingInfo.MeetingSetting.MeetingAuthenticationType.Value;
                }

                if (meetingInfo.MeetingSetting.CoconAuthenticationMode.HasValue)
                {
                    meeting.CoconAuthenticationMode = meetingInfo.MeetingSetting.CoconAuthenticationMode.Value;
                }

                if (meetingInfo.MeetingSetting.LoginAuthenticationType.HasValue)
                {
                    meeting.LoginAuthenticationType = meetingInfo.MeetingSetting.LoginAuthenticationType.Value;
                }

                if (meetingInfo.MeetingSetting.IsTitleEditable.HasValue)
                {
                    meeting.IsTitleEditable = meetingInfo.MeetingSetting.IsTitleEditable.Value;
                }
                
                if (meetingInfo.MeetingSetting.AgendaItemEditOption.HasValue)
                {
                    meeting.AgendaItemEditOption = meetingInfo.MeetingSetting.AgendaItemEditOption.Value;
                }

                // Unlike the other settings, this one is always written: a missing value resets it
                // to false.
                meeting.IsParticipantMandatory = meetingInfo.MeetingSetting.IsParticipantMandatory ?? false;

                if (meetingInfo.MeetingSetting.IsConferenceSettingsDefined.HasValue)
                {
                    meeting.IsConferenceSettingsDefined = meetingInfo.MeetingSetting.IsConferenceSettingsDefined.Value;
                }

                // Microphone settings apply only if the file itself marks conference settings as
                // defined, and the meeting's earlier flag does not count. Each mic field is again
                // copied only when present.
                if ((meetingInfo.MeetingSetting.IsConferenceSettingsDefined ?? false) && meetingInfo.MicMode != null)
                {
                    if (!string.IsNullOrEmpty(meetingInfo.MicMode.Mode))
                    {
                        meeting.ConferenceSettings.Mode = meetingInfo.MicMode.Mode;
                    }

                    if (meetingInfo.MicMode.NumberOfSpeakers.HasValue)
                    {
                        meeting.ConferenceSettings.NumberOfSpeakers = meetingInfo.MicMode.NumberOfSpeakers.Value;
                    }

                    if (meetingInfo.MicMode.ActivationType.HasValue)
                    {
                        meeting.ConferenceSettings.ActivationType = meetingInfo.MicMode.ActivationType.Value;
                    }

                    if (meetingInfo.MicMode.AllowOverride.HasValue)
                    {
                        meeting.ConferenceSettings.AllowOverride = meetingInfo.MicMode.AllowOverride.Value;
                    }

                    if (meetingInfo.MicMode.AllowCancelRequest.HasValue)
                    {
                        meeting.ConferenceSettings.AllowCancelRequest = meetingInfo.MicMode.AllowCancelRequest.Value;
                    }

                    if (meetingInfo.MicMode.AllowSwitchOffMic.HasValue)
                    {
                        meeting.ConferenceSettings.AllowSwitchOffMic = meetingInfo.MicMode.AllowSwitchOffMic.Value;
                    }
                }

                if (meetingInfo.MeetingSetting.IsPrint.HasValue)
                {
                    meeting.IsPrint = meetingInfo.MeetingSetting.IsPrint.Value;
                }

                if (meetingInfo.MeetingSetting.NameplateEnabled.HasValue)
                {
                    meeting.NameplateEnabled = meetingInfo.MeetingSetting.NameplateEnabled.Value;
                }

                // Tests the meeting's resulting flag, so bitmaps 1 and 2 are also assigned when
                // nameplates were already enabled and the file left the flag out.
                if (meeting.NameplateEnabled)
                {
                    meeting.FrontBitmap = 1;
                    meeting.BackBitmap = 2;
                }
            }
        }

        /// <summary>
        /// Builds one agenda item from the file entry, attaches it under parentAgendaItem or at the
        /// top level, then recurses into its children depth-first. Because itemId is passed by ref,
        /// ids follow pre-order across the whole tree: top items A (with children B and C) and D
        /// get 1, 2, 3 and 4.
        /// </summary>
        private void AddAgendaInformationIntoMeeting(ref int itemId, Meeting meeting, AgendaInformation agendaInformation, SolnoRia.ClientFramework.ClientViewModel viewModel, AgendaItem parentAgendaItem)
        {
            // An exception while building an item is swallowed. An item that fails before being
            // attached is left out together with its children, and the consumed id is not reused.
            try
            {
                itemId++;
                AgendaItem agendaItem;
                if (agendaInformation is VotingAgendaInformation votingInformation)
                {
                    // Template fallback order: the template whose title equals the file's template
                    // name, else the default template with the lowest Id, else the first template
                    // of any kind.
                    var votingTemplate = viewModel.Voting.VotingTemplates.FirstOrDefault(y => y.Title == votingInformation.VotingTemplate);
                    if (votingTemplate == null)
                    {
                        votingTemplate = viewModel.Voting.VotingTemplates
                            .Where(x => x.IsDefault).OrderBy(x => x.Id).FirstOrDefault();

                        if (votingTemplate == null)
                        {
                            votingTemplate = viewModel.Voting.VotingTemplates.FirstOrDefault();
                        }
                    }

                    // With no templates at all, a VotingAgendaItem without a template is created
                    // with the same field values.
                    if (votingTemplate != null)
                    {
                        agendaItem = new VotingAgendaItem(votingTemplate)
                        {
                            Id = itemId,
                            Title = votingInformation.Title,
                            Description = votingInformation.Description,
                            State = "notstarted",
                            SequenceString = votingInformation.SequenceString,
                            Sequence = votingInformation.Sequence,
                            IsShowReference = false,
                            Reference = "",
                            CoCoSEditState = ObjectState.Added
                        };
                    }
                    else
                    {
                        agendaItem = new VotingAgendaItem
                        {
                            Id = itemId,
                            Title = votingInformation.Title,
                            Description = votingInformation.Description,
                            State = "notstarted",
                            SequenceString = votingInformation.SequenceString,
                            Sequence = votingInformation.Sequence,
                            IsShowReference = false,
                            Reference = "",
                            CoCoSEditState = ObjectState.Added
                        };
                    }
                }
                else if (agendaInformation is LectureAgendaInformation)
                {
                    agendaItem = new LecturerAgendaItem
                    {
                        Id = itemId,
                        Title = agendaInformation.Title,
                        Description = agendaInformation.Description,
                        State = "notstarted",
                        SequenceString = agendaInformation.SequenceString,
                        Sequence = agendaInformation.Sequence,
                        IsShowReference = false,
                        Reference = "",
                        CoCoSEditState = ObjectState.Added
                    };
                }
                else
                {
                    agendaItem = new AgendaItem
                    {
                        Id = itemId,
                        Title = agendaInformation.Title,
                        Description = agendaInformation.Description,
                        State = "notstarted",
                        SequenceString = agendaInformation.SequenceString,
                        Sequence = agendaInformation.Sequence,
                        IsShowReference = false,
                        Reference = "",
                        CoCoSEditState = ObjectState.Added
                    };
                }

                // Null descriptions become empty strings before the item is attached.
                if (agendaItem.Description == null)
                {
                    agendaItem.Description = "";
                }

                agendaItem.AgendaId = meeting.Agenda.Id;
                agendaItem.Agenda = meeting.Agenda;
                agendaItem.IsExpanded = false;

                // Ensures Children exists so that recursive calls can add to it through
                // parentAgendaItem.
                if (agendaItem.Children == null)
                {
                    agendaItem.Children = new System.Collections.ObjectModel.ObservableCollection<AgendaItem>();
                }

                // A missing or zero speech time gets defaults: a five-minute countdown with a
                // one-minute warning, per item rather than global, excluding the chairman.
                if (agendaItem.AgendaItemSpeechTimeSettings == null || agendaItem.AgendaItemSpeechTimeSettings.SpeechTime.TotalSeconds == 0)
                {
                    agendaItem.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                    {
                        AgendaItem = agendaItem,
                        IncludeChairman = false,
                        IsGlobal = false,
                        CountDown = true,
                        IsRunning = true,
                        SpeechTime = new TimeSpan(0, 5, 0),
                        WarningTime = new TimeSpan(0, 1, 0)
                    };
                }

                // A null parent marks a top-level call from LoadMeeting.
                if (parentAgendaItem == null)
                {
                    meeting.Agenda.AgendaItems.Add(agendaItem);
                }
                else
                {
                    parentAgendaItem.Children.Add(agendaItem);
                }

                if (agendaInformation.Children != null)
                {
                    foreach (var agendaInfo in agendaInformation.Children)
                    {
                        // The item just built becomes the parent, and the shared itemId continues
                        // from its own id.
                        this.AddAgendaInformationIntoMeeting(ref itemId, meeting, agendaInfo, viewModel, agendaItem);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
