/*
 * Opens a meeting on the connected systems. The incoming status goes to Multicos first, and the
 * agenda is cut to its top-level items and sorted. Languages, agenda, services and meeting info
 * then go to Cd, voting is reset and screens are set up. It ends by reporting SessionOpen with the
 * badge card type and data block, and publishing all operators. The steps match
 * NotifyMeetingResuming apart from the screen settings check.
 */
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using System.Collections.Generic;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Services.RoomConfiguration;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingStarting : NotifyMeetingInfo, INotifyMeetingInfo
    {
        public NotifyMeetingStarting(DataDealer dealer)
            : base(dealer)
        {
        }

        public void Send(NotifyMeetingStatusChangedToUniCos message)
        {
            Meeting meeting = _dealer.Data.Meetings.GetMeeting(message.MeetingId,
                MeetingOptions.Agenda | MeetingOptions.MeetingUsers);
            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId, message.Status);

            // Keeps only items with no ParentId, then refills the cleared collection with them, so
            // the sorted agenda holds top-level items only.
            List<AgendaItem> list = meeting.Agenda.AgendaItems.Where(x => !x.ParentId.HasValue).ToList();
            meeting.Agenda.AgendaItems.Clear();

            foreach (var item in list)
            {
                meeting.Agenda.AgendaItems.Add(item);
            }

            _dealer.Data.Meetings.SortAgendaItems(meeting.Agenda.AgendaItems);

            _dealer.NotifyToSystem.NotifyLanguagesToCd();
            _dealer.NotifyToSystem.NotifyAgendaToCd(meeting.Agenda);

            _dealer.Data.Meetings.SelectAgendaItem();

            _dealer.VotingManager.ResetVotingStatus(meeting.Agenda);
            // A null Services collection is sent as an empty list.
            _dealer.NotifyToSystem.NotifyServiceListToCd(meeting.Services != null
                ? meeting.Services.ToList()
                : new List<ConferenceService>());

            _dealer.NotifyToSystem.NotifyMeetingInfoToCd(meeting.Title, meeting.Description,
                _dealer.Data.Meetings.CreateMeetingAuthenticationMode(meeting.MeetingAuthenticationMod ?? default(int),
                    meeting.CoconAuthenticationMode), meeting.MeetingAuthenticationType ?? default(int),
                    meeting.LoginAuthenticationType);

            _dealer.ScreenManagement.InitScreenSetting();
            // Unlike resuming, starting checks screen settings between initialising and resuming
            // the screens.
            _dealer.ScreenManagement.CheckScreenSettings();
            _dealer.ScreenManagement.ResumeScreen();

            // This is the second status report: whatever status arrived, the meeting is announced
            // as SessionOpen.
            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId, MultiCosMeetingState.SessionOpen, _dealer.BadgeManager.RfidCardType, _dealer.BadgeManager.DataBlock);

            _dealer.MessageManagement.NotifyAllOperatorsToCd();
        }
    }
}
