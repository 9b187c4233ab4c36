/*
 * Re-announces a resumed meeting. The incoming status goes to Multicos, the agenda is cut to its
 * top-level items and sorted, and languages, agenda, services and meeting info go to Cd. Voting is
 * then reset and screens restored. It ends by reporting SessionOpen with the badge card type and
 * data block, and republishing all operators.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;


namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingResuming : NotifyMeetingInfo, INotifyMeetingInfo
    {
        public NotifyMeetingResuming(DataDealer dealer)
            : base(dealer)
        {
        }

        public void Send(NotifyMeetingStatusChangedToUniCos message)
        {
            Meeting meeting = _dealer.Data.Meetings.GetMeeting(message.MeetingId,
                MeetingOptions.Agenda | MeetingOptions.MeetingUsers);
            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId, message.Status);

            // Only items without a ParentId are kept, and the collection is refilled with them.
            // For example, items 1, 2 and a child of 2 leave just 1 and 2 in the agenda sent to
            // Cd.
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
            _dealer.NotifyToSystem.NotifyServiceListToCd(meeting.Services != null ? meeting.Services.ToList() : new List<ConferenceService>());

            _dealer.NotifyToSystem.NotifyMeetingInfoToCd(meeting.Title, meeting.Description, 
                _dealer.Data.Meetings.CreateMeetingAuthenticationMode(meeting.MeetingAuthenticationMod ?? default(int), 
                    meeting.CoconAuthenticationMode), meeting.MeetingAuthenticationType ?? default(int), 
                    meeting.LoginAuthenticationType);

            _dealer.ScreenManagement.InitScreenSetting();
            _dealer.ScreenManagement.ResumeScreen();

            // This is the second status report: whatever status arrived, Multicos is now told
            // SessionOpen.
            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId, MultiCosMeetingState.SessionOpen, _dealer.BadgeManager.RfidCardType, _dealer.BadgeManager.DataBlock);

            _dealer.MessageManagement.NotifyAllOperatorsToCd();
        }
    }
}
