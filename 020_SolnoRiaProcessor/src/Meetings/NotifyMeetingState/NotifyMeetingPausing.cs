/*
 * Handles a meeting pause. For a found meeting, fingerprint data is cleared and, if participation
 * is mandatory, capable seats get discussion switched back on. Then document sync is reset, the
 * incoming status goes to Multicos and operators are removed. The meeting is read straight from
 * the context in its own unit of work. The last three notifications run even when no meeting is
 * found.
 */
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Services.RoomConfiguration;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingPausing : NotifyMeetingInfo, INotifyMeetingInfo
    {
        public NotifyMeetingPausing(DataDealer dealer)
            : base(dealer)
        {
        }

        public void Send(NotifyMeetingStatusChangedToUniCos message)
        {
            using (var uow = new EfUnitOfWork())
            {
                // SingleOrDefault gives null when no row matches, so a missing meeting skips only
                // the block below.
                Meeting meeting = uow.Context.MeetingSet.SingleOrDefault(m => m.Id == message.MeetingId);
                if (meeting != null)
                {
                    if (meeting.IsFingerprintEnabled)
                    {
                        SendFingerprintDataFactory.Create(_dealer.NotifyToSystem, meeting).Clear();
                    }

                    if (meeting.IsParticipantMandatory)
                    {
                        Service<IRoomConfigurationService>.Use(service =>
                        {
                            // Only seats that can discuss and currently cannot are touched, so
                            // seats already enabled get no repeated request.
                            foreach (var seat in _dealer.LoginData.SeatsInActiveMeeting.Where(x => x.CanDiscussionCapability && !x.IsDiscussionCapabilityEnabled))
                            {
                                seat.SetDiscussionCapability(service, true);
                            }
                        });
                    }
                }
            }

            _dealer.DocumentManager.NotifyDocumentSyncStateChangeToClient(DocumentSyncState.None);
            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId, message.Status);
            _dealer.MessageManagement.NotifyRemoveAllOperatorsToCd();
        }
    }
}
