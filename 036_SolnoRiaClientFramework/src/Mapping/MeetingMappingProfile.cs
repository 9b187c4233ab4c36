/*
 * Converts the client's event, data-layer and shared-server objects into the service-reference and
 * client model types through one AutoMapper profile. The constructor registers every map when the
 * profile is built. It first adds the meeting-related maps, then plain convention maps, then
 * custom converters. The custom converters pick a private Translate method by the source's runtime
 * type, or copy a fixed set of members by hand. The Translate helpers call one another to build
 * nested graphs, such as a meeting user with its user, settings, meeting and groups, where each
 * group links back to the user.
 */
using AutoMapper;
using SolnoRia.ClientFramework.EventPublisher;
using System.Linq;
using System.Collections.ObjectModel;
using User = SolnoRia.DataAccess.User;
using MeetingGroup = SolnoRia.DataAccess.MeetingGroup;
using GroupSpeechTimeSettings = SolnoRia.DataAccess.GroupSpeechTimeSettings;
using CoConTimer = ServerShared.CoConTimer;
using DocumentSyncOption = ServerShared.DocumentSyncOption;
using TimeStamp = SolnoRia.DataAccess.TimeStamp;
using MeetingUser = SolnoRia.DataAccess.MeetingUser;

namespace SolnoRia.ClientFramework.Mapping
{
    /// <summary>
    /// AutoMapper profile; its maps only take effect once the profile is added to a mapper
    /// configuration, and every map is registered in the constructor.
    /// </summary>
    public class MeetingMappingProfile : Profile
    {
        /// <summary>
        /// Registration order here is the order of calls: the meeting maps from CreateMeetingMapper
        /// come first, then the remaining maps below.
        /// </summary>
        public MeetingMappingProfile()
        {
            CreateMeetingMapper();

            // Plain maps with no converter, so AutoMapper fills target members whose names match
            // source members and leaves the others at their defaults.
            CreateMap<UserInfo, Service.UserInfo>();
            CreateMap<CoConServiceState, Service.CoConServiceState>();
            CreateMap<Message, Service.Message>();
            CreateMap<DocumentSyncOption, ServerShared.DocumentSyncOption>();
            CreateMap<CoConScreen, Service.CoConScreen>();
            CreateMap<DelegateOnSeatStatus, Service.DelegateOnSeatStatus>();
            CreateMap<VotingStatus, Service.VotingStatus>();
            CreateMap<AgendaItem, Service.AgendaItem>();

            // The target here is the SolnoRia namespace type, not a Service type like its
            // neighbours.
            CreateMap<SeatLoginState, SolnoRia.SeatLoginState>();
            CreateMap<AgendaDelegateSpeechTimer, Service.AgendaDelegateSpeechTimer>();
            CreateMap<AgendaGroupSpeechTimer, Service.AgendaGroupSpeechTimer>();

            // The tests run in order and the first match wins, so a subtype must be tested before
            // any type it derives from. For example, a source whose runtime type is
            // SeatSpeechTimeSettings fails the first four tests and is handled by the fifth. A
            // source matching none of the six falls through to the base copy below.
            CreateMap<SpeechTimeSettings, Service.SpeechTimeSettings>().ConvertUsing((source, _) =>
            {
                if (source is IndividualSpeechTimeSettings)
                    return TranslateIndividualSpeechTimeSettings(source as IndividualSpeechTimeSettings);
                if (source is GroupSpeechTimeSettings)
                    return TranslateGroupSpeechTimeSettings((object)source as GroupSpeechTimeSettings);
                if (source is AgendaItemSpeechTimeSettings)
                    return TranslateAgendaItemSpeechTimeSettings(source as AgendaItemSpeechTimeSettings);
                if (source is MeetingSpeechTimeSettings)
                    return TranslateMeetingSpeechTimeSettings(source as MeetingSpeechTimeSettings);
                if (source is SeatSpeechTimeSettings)
                    return TranslateSeatSpeechTimeSettings(source as SeatSpeechTimeSettings);
                if (source is VotingAgendaTimeSettings)
                    return TranslateVotingAgendaTimeSettings(source as VotingAgendaTimeSettings);
                    // Fallback for any other runtime type: it copies only the fourteen base
                    // members into a plain Service.SpeechTimeSettings, so fields of unknown
                    // subtypes are dropped.
                    return new Service.SpeechTimeSettings()
                {
                    Id = source.Id,
                    IsEnabled = source.IsEnabled,
                    SpeechTime = source.SpeechTime,
                    WarningTime = source.WarningTime,
                    AutoSwitchOff = source.AutoSwitchOff,
                    IncludeChairman = source.IncludeChairman,
                    CanGoNegative = source.CanGoNegative,
                    SpeechTimeUsed = source.SpeechTimeUsed,
                    ResetAfterTurnOff = source.ResetAfterTurnOff,
                    CountDown = source.CountDown,
                    IsRunning   = source.IsRunning,
                    TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                    HasBeenDisabled = source.HasBeenDisabled,
                    IsDifferent = source.IsDifferent,
                };
            });

            // Dispatches on the runtime type of the options the same way as the speech-time map,
            // testing the four control kinds in order.
            CreateMap<ScreenControlOptions, SolnoRia.ScreenControlOptions>().ConvertUsing((source, _) =>
            {
                if (source is DiscussionControl)
                    return TranslateDiscussionControl(source as DiscussionControl);
                if (source is AgendaControl)
                    return TranslateAgendaControl(source as AgendaControl);
                if (source is VotingControl)
                    return TranslateVotingControl(source as VotingControl);
                if (source is DocumentsControl)
                    return TranslateDocumentsControl(source as DocumentsControl);
                    // Options that match none of the four control kinds yield an empty
                    // SolnoRia.ScreenControlOptions, so no field of the source is carried over.
                    return new SolnoRia.ScreenControlOptions();
            });

            // Hand-written instead of convention-based, so exactly these eight members are set and
            // every other target member keeps its default.
            CreateMap<VotingOption, Service.VotingOption>().ConvertUsing(source => new Service.VotingOption
            {
                Id = source.Id,
                Name = source.Name,
                Description = source.Description,
                OptionChoice = source.OptionChoice,
                IsAbstain = source.IsAbstain,
                Index = source.Index,
                LedColor = source.LedColor,
                MajorityAchievedDetail = source.MajorityAchievedDetail
            });
            CreateMap<VotingDetail, Service.VotingDetail>();
            CreateMap<VotingAgendaItemResult, Service.VotingAgendaItemResult>();

            // CoConTimer is aliased to ServerShared.CoConTimer, so this maps the type onto itself
            // and produces a fresh instance carrying the eleven listed members.
            CreateMap<CoConTimer, ServerShared.CoConTimer>().ConvertUsing(source => new ServerShared.CoConTimer
            {
                Context = source.Context,
                CountDown = source.CountDown,
                IsEnable = source.IsEnable,
                IsNegative = source.IsNegative,
                IsPaused = source.IsPaused,
                SecondsBetweenEvents = source.SecondsBetweenEvents,
                SecondsToCountDownPerSecond = source.SecondsToCountDownPerSecond,
                SpeechTime = source.SpeechTime,
                SpeechTimeUsed = source.SpeechTimeUsed,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                WarningTime = source.WarningTime,
            });
            // Builds the client-side timer from the shared one. SecondsBetweenEvents is not among
            // the copied members, so the client timer keeps its own default for it.
            CreateMap<ServerShared.CoConTimer, Model.CoConClientTimer>().ConvertUsing(source => new Model.CoConClientTimer
            {
                Context = source.Context,
                CountDown = source.CountDown,
                IsEnable = source.IsEnable,
                IsNegative = source.IsNegative,
                IsPaused = source.IsPaused,
                SecondsToCountDownPerSecond = source.SecondsToCountDownPerSecond,
                SpeechTime = source.SpeechTime,
                SpeechTimeUsed = source.SpeechTimeUsed,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                WarningTime = source.WarningTime,
            });
        }

        /// <summary>
        /// Registers the maps whose conversions go through the Translate helpers, so nested
        /// meetings, users, groups and settings are built by hand rather than by convention.
        /// </summary>
        private void CreateMeetingMapper()
        {
           
            // TimeStamp is an alias for the data-layer type, so this is a self-map;
            // TranslateTimeStamp returns a new instance with only Id, StartTime, EndTime and State
            // set.
            CreateMap<TimeStamp, SolnoRia.DataAccess.TimeStamp>().ConvertUsing((source, _) =>
            {
                return TranslateTimeStamp(source);
            });

            CreateMap<Meeting, Service.Meeting>().ConvertUsing((source, _) => 
            {
                // The overload is chosen by the static type of source. The event-publisher
                // overload copies the full set of meeting fields.
                return TranslateMeeting(source);
            });

            CreateMap<MeetingUser, Service.MeetingUser>().ConvertUsing((source, _) =>
            {
                // Only the scalar members are set in the initializer; the related objects are
                // attached afterwards so that each group can refer back to this instance.
                var meetingUser = new Service.MeetingUser
                {
                    Id = source.Id,
                    SeatId = source.SeatId,
                    UserId = source.UserId,
                    UserProfileId = source.UserProfileId,
                    IsScheduled = source.IsScheduled,
                    Nameplate_Layout = source.Nameplate_Layout,
                };

                // Each related object goes through a Translate helper that returns null for a null
                // source, so a missing user, settings or meeting leaves the property null instead
                // of throwing.
                meetingUser.User = TranslateUser(source.User);
                meetingUser.IndividualSpeechTimeSettings = TranslateIndividualSpeechTimeSettings(source.IndividualSpeechTimeSettings);
                meetingUser.Meeting = TranslateMeeting(source.Meeting);
                // The collection is always created, so consumers get an empty collection rather
                // than null when the source has no groups.
                meetingUser.MeetingGroups = new ObservableCollection<Service.MeetingGroup>();
                if (source.MeetingGroups != null)
                {
                    // Each source group becomes a new Service.MeetingGroup whose MeetingUsers
                    // starts empty, and then gets this user added. A user in two groups ends with
                    // MeetingGroups.Count 2, and each of those group objects has
                    // MeetingUsers.Count 1. Group objects are not shared between different mapped
                    // users.
                    foreach (var sourceGroup in source.MeetingGroups)
                    {
                        var group = TranslateMeetingGroup(sourceGroup);
                        meetingUser.MeetingGroups.Add(group);
                        group.MeetingUsers.Add(meetingUser);
                    }
                }
                return meetingUser;
            });

            CreateMap<MeetingGroup, Service.MeetingGroup>().ConvertUsing((source, _) =>
            {
                return TranslateMeetingGroup(source);
            }
            );

            // Self-map that makes AutoMapper produce a new ConferenceStatus with its same-named
            // members copied.
            CreateMap<SolnoRia.ConferenceStatus, SolnoRia.ConferenceStatus>();


            CreateMap<GroupSpeechTimeSettings, Service.GroupSpeechTimeSettings>().ConvertUsing((source, _) => 
            {
                return TranslateGroupSpeechTimeSettings(source);
            });
        }
        

        /// <summary>
        /// Null in gives null out. Otherwise every listed member is copied one to one into a new
        /// Service.User, and nested objects are not translated.
        /// </summary>
        private Service.User TranslateUser(User source)
        {
            if (source == null)
                return null;
            return new Service.User
            {
                Id = source.Id,
                IsTemporary = source.IsTemporary,
                Name = source.Name,
                MiddleName = source.MiddleName,
                FirstName = source.FirstName,
                DateCreated = source.DateCreated,
                DateLastModified = source.DateLastModified,
                Street = source.Street,
                StreetNumber = source.StreetNumber,
                PostCode = source.PostCode,
                City = source.City,
                Country = source.Country,
                BadgeNumber = source.BadgeNumber,
                BackupBadgeNumber = source.BackupBadgeNumber,
                Title = source.Title,
                BadgeValidFrom = source.BadgeValidFrom,
                BadgeValidUntil = source.BadgeValidUntil,
                UserId = source.UserId,
                ActiveFrom = source.ActiveFrom,
                ActiveUntil = source.ActiveUntil,
                BirthDate = source.BirthDate,
                District = source.District,
                Biography = source.Biography,
                VotingWeight = source.VotingWeight,
                HaveVotingRight = source.HaveVotingRight,
                VotingRightByGroup = source.VotingRightByGroup,
                UserName = source.UserName,
                Password = source.Password,
                Email = source.Email,
                PhoneNumber = source.PhoneNumber,
                Profile = source.Profile,
                PinId = source.PinId,
                PicturePath = source.PicturePath
            };
        }

        /// <summary>
        /// Used for event-publisher meetings. Besides the basic fields it carries the TCast, vote
        /// master, display-name, authentication and nameplate settings that the data-layer overload
        /// does not copy.
        /// </summary>
        private Service.Meeting TranslateMeeting(EventPublisher.Meeting source)
        {
            if (source == null)
                return null;

            return new Service.Meeting
            {
                Id = source.Id,
                Title = source.Title,
                Description = source.Description,
                Start = source.Start,
                End = source.End,
                State = source.State,
                IsTemporary = source.IsTemporary,
                IsTemplateMeeting = source.IsTemplateMeeting,
                DefaultLanguageId = source.DefaultLanguageId,
                MeetingTime = source.MeetingTime,
                WantedMeetingTime = source.WantedMeetingTime,
                TCastCode = source.TCastCode,
                IsTCasted = source.IsTCasted,
                TcastProfileIndex = source.TcastProfileIndex,
                IsTitleEditable = source.IsTitleEditable,
                AgendaItemEditOption = source.AgendaItemEditOption,
                IsPrint = source.IsPrint,
                VoteMaster = source.VoteMaster,
                IsVoteMasterUsed = source.IsVoteMasterUsed,
                ShowSeatNames = source.ShowSeatNames,
                ShowDelegateNames = source.ShowDelegateNames,
                ShowGroupNames = source.ShowGroupNames,
                MeetingAuthenticationMod = source.MeetingAuthenticationMod,
                MeetingAuthenticationType = source.MeetingAuthenticationType,
                Nameplate_Layout = source.Nameplate_Layout,
            };
        }

        /// <summary>
        /// Event-publisher overload: copies fifteen members, including IsGlobal and
        /// IsIndicateWarningOnMicrophone. No Id is set on the result.
        /// </summary>
        private Service.IndividualSpeechTimeSettings TranslateIndividualSpeechTimeSettings(IndividualSpeechTimeSettings source)
        {
            if (source == null)
                return null;

            return new Service.IndividualSpeechTimeSettings
            {
                AutoSwitchOff = source.AutoSwitchOff,
                CanGoNegative = source.CanGoNegative,
                IncludeChairman = source.IncludeChairman,
                IsDifferent = source.IsDifferent,
                IsEnabled = source.IsEnabled,
                IsRunning = source.IsRunning,
                ResetAfterTurnOff = source.ResetAfterTurnOff,
                SpeechTime = source.SpeechTime,
                WarningTime = source.WarningTime,
                CountDown = source.CountDown,
                SpeechTimeUsed = source.SpeechTimeUsed,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                HasBeenDisabled = source.HasBeenDisabled,
                IsGlobal = source.IsGlobal,
                IsIndicateWarningOnMicrophone = source.IsIndicateWarningOnMicrophone,
            };
        }

        /// <summary>
        /// The delegates and groups the server pushes are its data layer's entities: their meeting and settings too.
        /// </summary>
        private Service.Meeting TranslateMeeting(SolnoRia.DataAccess.Meeting source)
        {
            // Only the first eleven meeting members, up to WantedMeetingTime, are copied from a
            // data-layer meeting.
            if (source == null)
                return null;

            return new Service.Meeting
            {
                Id = source.Id,
                Title = source.Title,
                Description = source.Description,
                Start = source.Start,
                End = source.End,
                State = source.State,
                IsTemporary = source.IsTemporary,
                IsTemplateMeeting = source.IsTemplateMeeting,
                DefaultLanguageId = source.DefaultLanguageId,
                MeetingTime = source.MeetingTime,
                WantedMeetingTime = source.WantedMeetingTime,
            };
        }

        /// <summary>
        /// Data-layer overload: copies thirteen members and leaves IsGlobal,
        /// IsIndicateWarningOnMicrophone and Id at their defaults.
        /// </summary>
        private Service.IndividualSpeechTimeSettings TranslateIndividualSpeechTimeSettings(SolnoRia.DataAccess.IndividualSpeechTimeSettings source)
        {
            if (source == null)
                return null;

            return new Service.IndividualSpeechTimeSettings
            {
                AutoSwitchOff = source.AutoSwitchOff,
                CanGoNegative = source.CanGoNegative,
                IncludeChairman = source.IncludeChairman,
                IsDifferent = source.IsDifferent,
                IsEnabled = source.IsEnabled,
                IsRunning = source.IsRunning,
                ResetAfterTurnOff = source.ResetAfterTurnOff,
                SpeechTime = source.SpeechTime,
                WarningTime = source.WarningTime,
                CountDown = source.CountDown,
                SpeechTimeUsed = source.SpeechTimeUsed,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                HasBeenDisabled = source.HasBeenDisabled,
            };
        }

        /// <summary>
        /// Has no null check, so source must not be null; both callers pass either a collection
        /// element or a source that AutoMapper is converting.
        /// </summary>
        private Service.MeetingGroup TranslateMeetingGroup(MeetingGroup source)
        {
            var group = new Service.MeetingGroup
            {
                Id = source.Id,
                GroupId = source.GroupId,
                GroupSpeechTimeSettingsId = source.GroupSpeechTimeSettingsId,
                MeetingUsers = new System.Collections.ObjectModel.ObservableCollection<Service.MeetingUser>(),
                GroupSpeechTimeSettings = TranslateGroupSpeechTimeSettings(source.GroupSpeechTimeSettings),
                Group = PreMeetingMappingProfile.TranslateGroup(source.Group),
                Meeting = TranslateMeeting(source.Meeting),
            };
            // Called only after every property, including GroupSpeechTimeSettings, has been
            // assigned on the new group.
            group.RaiseChangedOnSpeechTimer();
            return group;
        }

        /// <summary>
        /// Null in gives null out. It copies fifteen members, including IsGlobal and
        /// CountForEverySpeaker, and leaves Id at its default.
        /// </summary>
        private Service.GroupSpeechTimeSettings TranslateGroupSpeechTimeSettings(GroupSpeechTimeSettings source)
        {
            if (source == null)
                return null;

            return new Service.GroupSpeechTimeSettings
            {
                AutoSwitchOff = source.AutoSwitchOff,
                CanGoNegative = source.CanGoNegative,
                IncludeChairman = source.IncludeChairman,
                IsDifferent = source.IsDifferent,
                IsEnabled = source.IsEnabled,
                IsRunning = source.IsRunning,
                ResetAfterTurnOff = source.ResetAfterTurnOff,
                SpeechTime = source.SpeechTime,
                WarningTime = source.WarningTime,
                CountDown = source.CountDown,
                SpeechTimeUsed = source.SpeechTimeUsed,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                HasBeenDisabled = source.HasBeenDisabled,
                IsGlobal = source.IsGlobal,
                CountForEverySpeaker = source.CountForEverySpeaker,
            };
        }

        private SolnoRia.DataAccess.TimeStamp TranslateTimeStamp(SolnoRia.DataAccess.TimeStamp source)
        {
            if (source == null)
                return null;

            return new SolnoRia.DataAccess.TimeStamp
            {
                Id = source.Id,
                StartTime = source.StartTime,
                EndTime = source.EndTime,
                State = source.State,
            };
        }

        /// <summary>
        /// Builds one Service.AgendaItem with its sessions translated one by one.
        /// </summary>
        private Service.AgendaItem TranslateAgendaItem(AgendaItem source)
        {
            if (source == null)
                return null;
            return new Service.AgendaItem
            {
                Id = source.Id,
                Title = source.Title,
                Description = source.Description,
                State = source.State,
                Sequence = source.Sequence,
                SequenceString = source.SequenceString,
                Type = source.Type,
                ParentId = source.ParentId,
                AgendaId = source.AgendaId,
                IsExpanded = source.IsExpanded,
                Reference = source.Reference,
                IsShowReference = source.IsShowReference,
                AdvancedSpeechTimerTemplateId = source.AdvancedSpeechTimerTemplateId,
                AdvancedSpeechTimerTemplateName = source.AdvancedSpeechTimerTemplateName,
                UseParentAdvancedSpeechTimer = source.UseParentAdvancedSpeechTimer,
                Sessions = new ObservableCollection<SolnoRia.DataAccess.AgendaItemSession>(
                    source.Sessions.Select(o => TranslateAgendaItemSession(o)))
            };
        }

        private SolnoRia.DataAccess.AgendaItemSession TranslateAgendaItemSession(AgendaItemSession source)
        {
            if (source == null)
                return null;
            return new SolnoRia.DataAccess.AgendaItemSession
            {
                Id = source.Id,
                StartTime = source.StartTime,
                EndTime = source.EndTime,
                AgendaItemId = source.AgendaItemId,
            };
        }


        /// <summary>
        /// The four control translators below have no null check. They are reached only after a
        /// successful runtime type test on a non-null source, and each copies its fields verbatim.
        /// </summary>
        SolnoRia.DiscussionControl TranslateDiscussionControl(DiscussionControl source)
        {
            return new SolnoRia.DiscussionControl
            {
                video = source.video,
                videoStream = source.videoStream,
                seatId = source.seatId
            };
        }
        SolnoRia.AgendaControl TranslateAgendaControl(AgendaControl source)
        {
            return new SolnoRia.AgendaControl
            {
                select = source.select
            };
        }

        SolnoRia.VotingControl TranslateVotingControl(VotingControl source)
        {
            return new SolnoRia.VotingControl
            {
                res = source.res,
                graph = source.graph  
            };
        }

        SolnoRia.DocumentsControl TranslateDocumentsControl(DocumentsControl source)
        {
            return new SolnoRia.DocumentsControl
            {
                doc = source.doc,
                lck = source.lck,
                page = source.page,
                docfs = source.docfs,
                bar = source.bar
            };
        }

        /// <summary>
        /// Has no null check. It is reached only from the speech-time dispatch after the type test
        /// succeeds. Unlike the base copy it also carries IsGlobal and CountForEverySpeaker.
        /// </summary>
        Service.AgendaItemSpeechTimeSettings TranslateAgendaItemSpeechTimeSettings(AgendaItemSpeechTimeSettings source)
        {
            return new Service.AgendaItemSpeechTimeSettings
            {
                Id=source.Id,
                IsEnabled = source.IsEnabled,
                SpeechTime = source.SpeechTime,
                WarningTime = source.WarningTime,
                AutoSwitchOff = source.AutoSwitchOff,
                IncludeChairman = source.IncludeChairman,
                CanGoNegative = source.CanGoNegative,
                SpeechTimeUsed = source.SpeechTimeUsed,
                ResetAfterTurnOff = source.ResetAfterTurnOff,
                CountDown = source.CountDown,
                IsRunning = source.IsRunning,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                HasBeenDisabled = source.HasBeenDisabled,
                IsDifferent = source.IsDifferent,
                IsGlobal = source.IsGlobal,
                CountForEverySpeaker = source.CountForEverySpeaker
            };
        }

        /// <summary>
        /// Reached only through the speech-time dispatch. The service reference has no settings type of the meeting
        /// (the meeting's own are the data layer's), so the base fields are carried.
        /// </summary>
        Service.SpeechTimeSettings TranslateMeetingSpeechTimeSettings(MeetingSpeechTimeSettings source)
        {
            return new Service.SpeechTimeSettings
            {
                Id=source.Id,
                IsEnabled = source.IsEnabled,
                SpeechTime = source.SpeechTime,
                WarningTime = source.WarningTime,
                AutoSwitchOff = source.AutoSwitchOff,
                IncludeChairman = source.IncludeChairman,
                CanGoNegative = source.CanGoNegative,
                SpeechTimeUsed = source.SpeechTimeUsed,
                ResetAfterTurnOff = source.ResetAfterTurnOff,
                CountDown = source.CountDown,
                IsRunning = source.IsRunning,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                HasBeenDisabled = source.HasBeenDisabled,
                IsDifferent = source.IsDifferent,
            };
        }

        /// <summary>
        /// Adds MeetingId and IsIndicateWarningOnMicrophone to the fourteen base members, and
        /// returns the seat-specific service type.
        /// </summary>
        Service.SeatSpeechTimeSettings TranslateSeatSpeechTimeSettings(SeatSpeechTimeSettings source)
        {
            return new Service.SeatSpeechTimeSettings
            {
                Id = source.Id,
                IsEnabled = source.IsEnabled,
                SpeechTime = source.SpeechTime,
                WarningTime = source.WarningTime,
                AutoSwitchOff = source.AutoSwitchOff,
                IncludeChairman = source.IncludeChairman,
                CanGoNegative = source.CanGoNegative,
                SpeechTimeUsed = source.SpeechTimeUsed,
                ResetAfterTurnOff = source.ResetAfterTurnOff,
                CountDown = source.CountDown,
                IsRunning = source.IsRunning,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                HasBeenDisabled = source.HasBeenDisabled,
                IsDifferent = source.IsDifferent,
                MeetingId = source.MeetingId,
                IsIndicateWarningOnMicrophone = source.IsIndicateWarningOnMicrophone,
            };
        }

        /// <summary>
        /// Copies only the fourteen base members, but returns the voting-specific service type, so
        /// the result keeps its runtime type downstream.
        /// </summary>
        Service.VotingAgendaTimeSettings TranslateVotingAgendaTimeSettings(VotingAgendaTimeSettings source)
        {
            return new Service.VotingAgendaTimeSettings
            {
                Id = source.Id,
                IsEnabled = source.IsEnabled,
                SpeechTime = source.SpeechTime,
                WarningTime = source.WarningTime,
                AutoSwitchOff = source.AutoSwitchOff,
                IncludeChairman = source.IncludeChairman,
                CanGoNegative = source.CanGoNegative,
                SpeechTimeUsed = source.SpeechTimeUsed,
                ResetAfterTurnOff = source.ResetAfterTurnOff,
                CountDown = source.CountDown,
                IsRunning = source.IsRunning,
                TotalSpeechTimeUsed = source.TotalSpeechTimeUsed,
                HasBeenDisabled = source.HasBeenDisabled,
                IsDifferent = source.IsDifferent
            };
        }
    }
}
