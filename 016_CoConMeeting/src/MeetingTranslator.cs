/*
 * Converts between the service client's meeting objects and this module's meeting, agenda,
 * catering and timer models, in both directions. ToMeetingDetails is the main entry: it builds the
 * schedule and state, then maps delegates, groups, agenda items, documents and catering items.
 * Agenda items are mapped recursively from the top-level items down through their children.
 * Mapping documents may fetch file bytes from the service and cache them in local storage. Speech
 * timer settings are turned into models with whole seconds by the Create methods and written back
 * as TimeSpans by the Update methods, which mark the service objects Modified. The meeting room id
 * comes from the "GUID" setting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using CoCon.Framework.Extensions;
using CoCon.Meeting.Agenda;
using CoCon.Meeting.Catering;
using CoCon.Meeting.Delegates;
using CoCon.Meeting.Models;
using CoCon.Meeting.Timing;
using SolnoRia.ClientFramework.Service;
using ServerShared;
using ServerShared.Extensions;
using LiteDB;
using Autofac;
using CoCon.Framework.Legacy;
using Service = SolnoRia.ClientFramework.Service;
using AgendaItem = SolnoRia.ClientFramework.Service.AgendaItem;
using LecturerAgendaItem = SolnoRia.ClientFramework.Service.LecturerAgendaItem;
using ObjectState = SolnoRia.DataAccess.ObjectState;

namespace CoCon.Meeting
{
    public class MeetingTranslator
    {
        public static string DateFormat = "yyyy-MM-dd";
        /// <summary>
        /// The "s" pattern is the sortable date-time format: yyyy-MM-ddTHH:mm:ss, with no
        /// fractional seconds and no offset.
        /// </summary>
        public static string DateTimeFormat = "s";

        private readonly ISettingsProvider _settingsProvider;
        private readonly ILiteStorage<string> _storage;
        private readonly IContainer _container;
        /// <summary>
        /// The service is resolved from the container on each access rather than held, so every
        /// file download in ToMeetingDocument does its own Resolve.
        /// </summary>
        private ICoCoSService _coCoSService => _container.Resolve<ICoCoSService>();

        public MeetingTranslator(IContainer container, ISettingsProvider settingsProvider, ILiteStorage<string> storage)
        {
            _container = container;
            _settingsProvider = settingsProvider;
            _storage = storage;
        }

        /// <summary>
        /// Matching ignores case: "NotStarted" gives Open and "ACTIVE" gives Active. Every other
        /// string, including an unknown one, counts as Completed, and a null string throws. The
        /// "notstarted" value that CreateAgendaItem writes maps back to Open.
        /// </summary>
        public AgendaItemState ToAgendaItemState(string agendaItemState)
        {
            switch (agendaItemState.ToLower())
            {
                case "notstarted":
                    return AgendaItemState.Open;
                case "active":
                    return AgendaItemState.Active;
                default:
                    return AgendaItemState.Completed;
            }
        }
        
        /// <summary>
        /// Times depend on the raw state string, compared with case. For "New" both times are null.
        /// For "Running" StartTime is m.Start and EndTime is null. Only "Ended" fills EndTime.
        /// </summary>
        public MeetingStateInfo CreateMeetingStateInfo(Service.Meeting m)
        {
            return new MeetingStateInfo
            {
                MeetingRoomId = _settingsProvider.GetSetting("GUID"),
                State = CreateMeetingState(m.State),
                StartTime = m.State == "New" ? (DateTime?) null : m.Start,
                EndTime = m.State != "Ended" ? (DateTime?) null : m.End
            };
        }

        /// <summary>
        /// Times are written as strings in the "s" pattern. A missing Start or End gives null
        /// rather than a string.
        /// </summary>
        public MeetingSchedule CreateMeetingSchedule(Service.Meeting m)
        {
            return new MeetingSchedule
            {
                MeetingRoomId = _settingsProvider.GetSetting("GUID"),
                StartTime = m.Start?.ToString(DateTimeFormat),
                EndTime = m.End?.ToString(DateTimeFormat)
            };
        }

        /// <summary>
        /// Any state without a matching case, including future enum members, falls back to None
        /// instead of throwing.
        /// </summary>
        public MeetingStatus CreateMeetingStatus(MeetingState state)
        {
            switch (state)
            {
                // Scheduled goes back to the service's "New", the reverse of the special case in
                // CreateMeetingState.
                case MeetingState.Scheduled:
                    return MeetingStatus.New;
                case MeetingState.Prepared:
                    return MeetingStatus.Prepared;
                case MeetingState.Running:
                    return MeetingStatus.Running;
                case MeetingState.Paused:
                    return MeetingStatus.Paused;
                case MeetingState.Ended:
                    return MeetingStatus.Ended;
                default:
                    return MeetingStatus.None;
            }
        }

        /// <summary>
        /// "New" is special-cased because the service name differs from the enum member Scheduled.
        /// Every other string is left to CastEnumerationValue.
        /// </summary>
        public MeetingState CreateMeetingState(string mState)
        {
            if (mState == "New")
            {
                return MeetingState.Scheduled;
            }
            else
            {
                return mState.CastEnumerationValue<MeetingState>();
            }
        }

        public MeetingDetails ToMeetingDetails(Service.Meeting m)
        {
            // Only a null meeting is guarded. Its collections and its Agenda are dereferenced
            // without checks.
            if (m == null)
                return null;

            return new MeetingDetails
            {
                Id = m.Id.ToString(),
                Title = m.Title,
                Schedule = CreateMeetingSchedule(m),
                State = CreateMeetingStateInfo(m),
                Delegates = m.MeetingUsers.Select(ToMeetingDelegate).ToList(),
                Groups = m.MeetingGroups.Select(ToMeetingGroup).ToList(),
                AgendaItems = m.Agenda.AgendaItems
                    .Where(i => i.Parent == null)
                    .OrderBy(i => i.Sequence)
                    .Select(ToMeetingAgendaItem)
                    .ToList(),
                Documents = m.Documents.Select(ToMeetingDocument).ToList(),
                CateringItems = m.Services.Select(ToCateringItem).ToList(),
                NameplateLayoutId = m.Nameplate_Layout,
                IsNameplateEnabled = m.NameplateEnabled
            };
        }

        /// <summary>
        /// The resource id is the file name without its extension, so "minutes.pdf" gives
        /// "minutes". Storage works as a cache: a file is downloaded and uploaded only when its id
        /// is absent, and an existing entry is never replaced. Two files whose names differ only by
        /// extension share one id, so only the first of them is uploaded.
        /// </summary>
        public MeetingDocument ToMeetingDocument(Document d)
        {
            var resourceId = Path.GetFileNameWithoutExtension(d.FileName);
            var document = _storage.FindById(resourceId);

            if (document == null)
            {
                // The service returns the whole file as bytes, and the stream wrapping them is
                // disposed once the upload finishes.
                using (var stream = new MemoryStream(_coCoSService.GetFile(d.FileName)))
                {
                    _storage.Upload(resourceId, d.FileName, stream);
                }
            }

            return new MeetingDocument
            {
                ResourceId = resourceId,
                Name = d.Name
            };
        }

        /// <summary>
        /// DelegateId is the user's id, while MeetingDelegateId is the id of the meeting-user link.
        /// LastName is taken from User.Name, and a delegate with no seat gets a null SeatNumber.
        /// </summary>
        public MeetingDelegate ToMeetingDelegate(MeetingUser u)
        {
            return new MeetingDelegate
            {
                DelegateId = u.UserId.ToString(),
                MeetingDelegateId = u.Id.ToString(),
                SeatNumber = u.Seat?.Number,
                FirstName = u.User.FirstName,
                MiddleName = u.User.MiddleName,
                LastName = u.User.Name,
                NameplateLayoutId = u.Nameplate_Layout,
                DefaultNameplateLayoutId = u.User.DefaultNameplateLayout
            };
        }

        /// <summary>
        /// The group's Delegates holds user ids, the same values as MeetingDelegate.DelegateId, not
        /// meeting-user ids.
        /// </summary>
        private CoCon.Meeting.Delegates.MeetingGroup ToMeetingGroup(Service.MeetingGroup group)
        {
            return new CoCon.Meeting.Delegates.MeetingGroup
            {
                Id = group.GroupId.ToString(),
                MeetingGroupId = group.Id.ToString(),
                Name = group.Group.Name,
                Color = group.Group.Color,
                Delegates = group.MeetingUsers.Select(u => u.UserId.ToString()).ToList()
            };
        }

        /// <summary>
        /// The id joins the meeting id and the item id with an underscore, so item 7 of meeting 12
        /// gives "12_7". Children are mapped by the same method in Sequence order, which builds the
        /// whole subtree. A null UseParentAdvancedSpeechTimer counts as true.
        /// </summary>
        public MeetingAgendaItem ToMeetingAgendaItem(AgendaItem agendaItem)
        {
            return new MeetingAgendaItem
            {
                Sequence = agendaItem.SequenceString,
                Type = agendaItem.Type.CastEnumerationValue<AgendaItemType>(),
                State = ToAgendaItemState(agendaItem.State),
                AgendaItemId = $"{agendaItem.Agenda.Meeting.Id}_{agendaItem.Id}",
                SubItems = agendaItem.Children
                    .OrderBy(c => c.Sequence)
                    .Select(ToMeetingAgendaItem)
                    .ToList(),
                Title = agendaItem.Title,
                UseParentAdvancedSpeechTimer = agendaItem.UseParentAdvancedSpeechTimer.GetValueOrDefault(true),
                AdvancedSpeechTimerTemplateId = agendaItem.AdvancedSpeechTimerTemplateId
            };
        }

        /// <summary>
        /// The microphone warning flag is added only when the base settings exist. A null or
        /// disabled input stays null.
        /// </summary>
        public SpeechTimerSettings CreateDelegateSpeechTimerSettings(IndividualSpeechTimeSettings individualSpeechTimeSettings)
        {
            var speechTimerSettings = CreateSpeechTimerSettings(individualSpeechTimeSettings);

            if (speechTimerSettings != null)
            {
                speechTimerSettings.IndicateWarningOnMicrophone = individualSpeechTimeSettings.IsIndicateWarningOnMicrophone;
            }

            return speechTimerSettings;
        }

        /// <summary>
        /// Same pattern as the delegate variant, but the extra field added is CountForEverySpeaker.
        /// </summary>
        public SpeechTimerSettings CreateGroupSpeechTimerSettings(GroupSpeechTimeSettings groupSpeechTimeSettings)
        {
            var speechTimerSettings = CreateSpeechTimerSettings(groupSpeechTimeSettings);

            if (speechTimerSettings != null)
            {
                speechTimerSettings.CountForEverySpeaker = groupSpeechTimeSettings.CountForEverySpeaker;
            }

            return speechTimerSettings;
        }

        /// <summary>
        /// A null input and a disabled one both give null, so callers read null as "no timer".
        /// Because of this check, the nested TimerSettings.IsEnabled is always true here.
        /// </summary>
        public SpeechTimerSettings CreateSpeechTimerSettings(SpeechTimeSettings speechTimeSettings)
        {
            if (speechTimeSettings == null || !speechTimeSettings.IsEnabled)
                return null;

            return new SpeechTimerSettings
            {
                IncludeChairmen = speechTimeSettings.IncludeChairman,
                ResetOnMicrophoneSwitchOff = speechTimeSettings.ResetAfterTurnOff,
                TurnOffMicrophone = speechTimeSettings.AutoSwitchOff,
                TimerSettings = CreateTimerSettings(speechTimeSettings)
            };
        }

        /// <summary>
        /// A null collection gives null and an empty one gives an empty list. TimeSpans are cut
        /// down to whole seconds by the int cast, so 90.7 s becomes 90.
        /// </summary>
        public List<CoCon.Meeting.Timing.AgendaGroupSpeechTimer> CreateAgendaGroupSpeechTimerSettings(ObservableCollection<SolnoRia.ClientFramework.Service.AgendaGroupSpeechTimer> agendaGroupSpeechTimer)
        {
            var result = new List<CoCon.Meeting.Timing.AgendaGroupSpeechTimer>();

            if (agendaGroupSpeechTimer == null)
            {
                return null;
            }

            foreach (var groupSpeechTimer in agendaGroupSpeechTimer)
            {
                CoCon.Meeting.Timing.AgendaGroupSpeechTimer agendaGroupTimer = new CoCon.Meeting.Timing.AgendaGroupSpeechTimer();
                agendaGroupTimer.MeetingGroupId = groupSpeechTimer.MeetingGroupId;
                agendaGroupTimer.SpeechTime = (int)groupSpeechTimer.SpeechTime.TotalSeconds;
                agendaGroupTimer.WarningTime = (int)groupSpeechTimer.WarningTime.TotalSeconds;
                agendaGroupTimer.TotalSpeechTimeUsed = (int)groupSpeechTimer.TotalSpeechTimeUsed.TotalSeconds;
                agendaGroupTimer.AutoSwitchOff = groupSpeechTimer.AutoSwitchOff;
                agendaGroupTimer.IncludeChairman = groupSpeechTimer.IncludeChairman;
                agendaGroupTimer.CanGoNegative = groupSpeechTimer.CanGoNegative;
                agendaGroupTimer.CountDown = groupSpeechTimer.CountDown;
                agendaGroupTimer.SpeechTimeUsed = (int)groupSpeechTimer.SpeechTimeUsed.TotalSeconds;
                agendaGroupTimer.IsRunning = groupSpeechTimer.IsRunning;
                agendaGroupTimer.CountForEverySpeaker = groupSpeechTimer.CountForEverySpeaker;
                agendaGroupTimer.AgendaItemId = groupSpeechTimer.AgendaItemId;
                result.Add(agendaGroupTimer);
            }

            return result;
        }

        /// <summary>
        /// Mirrors the group conversion, with delegate fields in place of the group's. A null
        /// collection gives null, and seconds are truncated the same way.
        /// </summary>
        public List<CoCon.Meeting.Timing.AgendaDelegateSpeechTimer> CreateAgendaDelegateSpeechTimerSettings(ObservableCollection<SolnoRia.ClientFramework.Service.AgendaDelegateSpeechTimer> agendaDelegateSpeechTimers)
        {
            if (agendaDelegateSpeechTimers == null)
            {
                return null;
            }

            var result = new List<CoCon.Meeting.Timing.AgendaDelegateSpeechTimer>();

            foreach (var delegateSpeechTimer in agendaDelegateSpeechTimers)
            {
                CoCon.Meeting.Timing.AgendaDelegateSpeechTimer agendaDelegateSpeechTimer = new CoCon.Meeting.Timing.AgendaDelegateSpeechTimer();

                agendaDelegateSpeechTimer.MeetingUserId = delegateSpeechTimer.MeetingUserId;
                agendaDelegateSpeechTimer.SpeechTime = (int)delegateSpeechTimer.SpeechTime.TotalSeconds;
                agendaDelegateSpeechTimer.WarningTime = (int)delegateSpeechTimer.WarningTime.TotalSeconds;
                agendaDelegateSpeechTimer.TotalSpeechTimeUsed = (int)delegateSpeechTimer.TotalSpeechTimeUsed.TotalSeconds;
                agendaDelegateSpeechTimer.AutoSwitchOff = delegateSpeechTimer.AutoSwitchOff;
                agendaDelegateSpeechTimer.IncludeChairman = delegateSpeechTimer.IncludeChairman;
                agendaDelegateSpeechTimer.CanGoNegative = delegateSpeechTimer.CanGoNegative;
                agendaDelegateSpeechTimer.CountDown = delegateSpeechTimer.CountDown;
                agendaDelegateSpeechTimer.SpeechTimeUsed = (int)delegateSpeechTimer.SpeechTimeUsed.TotalSeconds;
                agendaDelegateSpeechTimer.IsRunning = delegateSpeechTimer.IsRunning;
                agendaDelegateSpeechTimer.AgendaItemId = delegateSpeechTimer.AgendaItemId;
                agendaDelegateSpeechTimer.IndicationOnWarning = delegateSpeechTimer.IndicationOnWarning;
                agendaDelegateSpeechTimer.ResetAfterTurnOff = delegateSpeechTimer.ResetAfterTurnOff;

                result.Add(agendaDelegateSpeechTimer);
            }

            return result;
        }

        /// <summary>
        /// Converts to whole seconds: a 5-minute speech time gives Duration 300 and a 1-minute
        /// warning gives 60. CountDown chooses Down, otherwise Up. UpdateTimerSettings performs the
        /// reverse mapping.
        /// </summary>
        public TimerSettings CreateTimerSettings(SpeechTimeSettings speechTimeSettings)
        {
            if (speechTimeSettings == null)
                return null;

            return new TimerSettings
            {
                CanExceed = speechTimeSettings.CanGoNegative,
                WarningBeforeExceed = (int) speechTimeSettings.WarningTime.TotalSeconds,
                Mode = speechTimeSettings.CountDown ? TimerMode.Down : TimerMode.Up,
                Duration = (int) speechTimeSettings.SpeechTime.TotalSeconds,
                IsEnabled = speechTimeSettings.IsEnabled
            };
        }

        /// <summary>
        /// The requested type picks the service subclass, and any type other than Discussion,
        /// Lecturer or Voting throws ArgumentOutOfRangeException. Only Title and Type are read from
        /// the request.
        /// </summary>
        public AgendaItem CreateAgendaItem(AddAgendaItemRequest request)
        {
            AgendaItem agendaItem;

            switch (request.Type)
            {
                case AgendaItemType.Discussion:
                    agendaItem = new AgendaItem();
                    break;
                case AgendaItemType.Lecturer:
                    agendaItem = new LecturerAgendaItem();
                    break;
                case AgendaItemType.Voting:
                    agendaItem = new VotingAgendaItem
                    {
                        VoteState = "New"
                    };
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The stored type is the enum member's name, so Lecturer becomes "Lecturer".
            // ToMeetingAgendaItem casts that name back to the enum.
            agendaItem.Type = Enum.GetName(typeof(AgendaItemType), request.Type);
            agendaItem.Title = request.Title;
            agendaItem.Description = "";
            agendaItem.State = "notstarted";
            agendaItem.SequenceString = "";
            agendaItem.IsShowReference = false;
            agendaItem.Reference = "";
            // Added marks the item as new for the service's change tracking.
            agendaItem.CoCoSEditState = ObjectState.Added;

            // New items default to a 5-minute countdown with a 1-minute warning, which
            // CreateTimerSettings would show as 300 and 60 seconds.
            agendaItem.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
            {
                IncludeChairman = false,
                IsGlobal = false,
                CountDown = true,
                IsRunning = true,
                SpeechTime = TimeSpan.FromMinutes(5),
                WarningTime = TimeSpan.FromMinutes(1)
            };
            return agendaItem;
        }

        /// <summary>
        /// A null target is ignored. The timer fields are then copied from settings, which must not
        /// be null.
        /// </summary>
        public void UpdateMeetingSpeechTimeSettings(MeetingSpeechTimeSettings speechTimeSettings, TimerSettings settings)
        {
            if (speechTimeSettings != null)
            {
                UpdateTimerSettings(speechTimeSettings, settings);
            }
        }

        public void UpdateAgendaItemSpeechTimeSettings(AgendaItemSpeechTimeSettings speechTimeSettings, TimerSettings settings)
        {
            if (speechTimeSettings != null)
            {
                UpdateTimerSettings(speechTimeSettings, settings);
            }
        }

        /// <summary>
        /// Seat, delegate and group updates apply the speech flags first, which also enables the
        /// timer, then the timer values. Both settings and settings.TimerSettings must be non-null
        /// once the target exists.
        /// </summary>
        public void UpdateSeatSpeechTimeSettings(SeatSpeechTimeSettings speechTimeSettings, SpeechTimerSettings settings)
        {
            if (speechTimeSettings != null)
            {
                UpdateSpeechTimeSettings(speechTimeSettings, settings);
                UpdateTimerSettings(speechTimeSettings, settings.TimerSettings);
            }
        }

        public void UpdateMeetingDelegateSpeechTimeSettings(IndividualSpeechTimeSettings speechTimeSettings, SpeechTimerSettings settings)
        {
            if (speechTimeSettings != null)
            {
                UpdateSpeechTimeSettings(speechTimeSettings, settings);
                UpdateTimerSettings(speechTimeSettings, settings.TimerSettings);
            }
        }

        public void UpdateMeetingGroupSpeechTimeSettings(GroupSpeechTimeSettings speechTimeSettings, SpeechTimerSettings settings)
        {
            if (speechTimeSettings != null)
            {
                UpdateSpeechTimeSettings(speechTimeSettings, settings);
                UpdateTimerSettings(speechTimeSettings, settings.TimerSettings);
            }
        }

        /// <summary>
        /// Running is the inverse of paused. Elapsed time is rounded by the Round extension, then
        /// truncated to whole seconds.
        /// </summary>
        public TimerState CreateTimerState(string entityId, CoConTimer timer)
        {
            return new TimerState
            {
                EntityId = entityId,
                IsEnabled = timer.IsEnable,
                IsRunning = !timer.IsPaused,
                ElapsedTimeInSeconds = (int) timer.SpeechTimeUsed.Round().TotalSeconds
            };
        }

        /// <summary>
        /// Every update sets IsEnabled to true, so none of these paths can switch a timer off.
        /// </summary>
        private static void UpdateSpeechTimeSettings(SpeechTimeSettings speechTimeSettings, SpeechTimerSettings settings)
        {
            speechTimeSettings.IsEnabled = true;
            speechTimeSettings.IncludeChairman = settings.IncludeChairmen;
            speechTimeSettings.ResetAfterTurnOff = settings.ResetOnMicrophoneSwitchOff;
            speechTimeSettings.AutoSwitchOff = settings.TurnOffMicrophone;
            speechTimeSettings.CoCoSEditState = ObjectState.Modified;
        }

        /// <summary>
        /// Converts seconds back to TimeSpans: a Duration of 300 gives 5 minutes, and Mode Up gives
        /// CountDown false. IsEnabled is not touched here, and the edit state becomes Modified.
        /// </summary>
        private static void UpdateTimerSettings(SpeechTimeSettings speechTimeSettings, TimerSettings timerSettings)
        {
            speechTimeSettings.CanGoNegative = timerSettings.CanExceed;
            speechTimeSettings.WarningTime = TimeSpan.FromSeconds(timerSettings.WarningBeforeExceed);
            speechTimeSettings.CountDown = timerSettings.Mode == TimerMode.Down;
            speechTimeSettings.SpeechTime = TimeSpan.FromSeconds(timerSettings.Duration);
            speechTimeSettings.CoCoSEditState = ObjectState.Modified;
        }
        
        public CateringItem ToCateringItem(ConferenceService s)
        {
            return new CateringItem
            {
                Id = s.Id.ToString(),
                Name = s.Name,
                IconResourceId= s.IconResourceId
            };
        }

        /// <summary>
        /// Copies the stored settings into a live timer. CanGoNegative maps to IsNegative, and the
        /// used-time counters carry over so the timer keeps the time already spent.
        /// </summary>
        public CoConTimer ToCoConTimer(SpeechTimeSettings speechTimeSetttings)
        {
            return new CoConTimer
            {
                SpeechTime = speechTimeSetttings.SpeechTime,
                WarningTime = speechTimeSetttings.WarningTime,
                CountDown = speechTimeSetttings.CountDown,
                IsNegative = speechTimeSetttings.CanGoNegative,
                IsEnable = speechTimeSetttings.IsEnabled,
                SpeechTimeUsed=speechTimeSetttings.SpeechTimeUsed,
                TotalSpeechTimeUsed = speechTimeSetttings.TotalSpeechTimeUsed
            };
        }
    }
}
