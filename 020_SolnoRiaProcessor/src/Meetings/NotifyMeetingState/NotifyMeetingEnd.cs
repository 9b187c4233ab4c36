/*
 * Tears down an active meeting. It clears fingerprints and document sync, unseats every delegate,
 * empties the active meeting users, clears the nameplate and removes operators. Multicos is told
 * SessionClosed before the seats are emptied and SessionDeactivated after, whichever status
 * arrived.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Services.RoomConfiguration;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingEnd : NotifyMeetingInfo, INotifyMeetingInfo
    {
        public NotifyMeetingEnd(DataDealer dealer)
            : base(dealer)
        {
        }

        public void Send(NotifyMeetingStatusChangedToUniCos message)
        {
            Meeting meeting = _dealer.Data.Meetings.GetBasicMeeting(message.MeetingId);
            // An id with no stored meeting ends the call before any notification, so nothing is
            // torn down.
            if (meeting == null)
            {
                return;
            }

            if (meeting.IsFingerprintEnabled)
            {
                SendFingerprintDataFactory.Create(_dealer.NotifyToSystem, meeting).Clear();
            }

            _dealer.DocumentManager.NotifyDocumentSyncStateChangeToClient(DocumentSyncState.None);

            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId,
                MultiCosMeetingState.SessionClosed);

            // One room-configuration service instance serves the whole seat loop.
            Service<IRoomConfigurationService>.Use(service =>
            {
                foreach (var seat in _dealer.LoginData.SeatsInActiveMeeting)
                {
                    _dealer.LoginData.UnseatMeetingDelegate(seat);
                    seat.UnseatMeetingDelegate(message.MeetingId, _dealer.NotifyToSystem, _dealer.NotifyToClients);

                    // In participant-mandatory meetings, every seat able to discuss but currently
                    // disabled is switched back on. This reverses what the ParticipantMandatory
                    // handlers switched off.
                    if (meeting.IsParticipantMandatory && seat.CanDiscussionCapability && !seat.IsDiscussionCapabilityEnabled)
                    {
                        seat.SetDiscussionCapability(service, true);
                    }
                }
            });

            // The active meeting user list is emptied only after every seat has been unseated.
            _dealer.LoginData.MeetingUsersInActiveMeeting.Clear();

            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId,
                MultiCosMeetingState.SessionDeactivated);

            if (meeting.NameplateEnabled)
            {
                _dealer.NameplateManager.ClearRoomNameplate();
            }

            _dealer.MessageManagement.NotifyRemoveAllOperatorsToCd();
        }
    }
}
