/*
 * Pushes the fingerprints of every delegate in one meeting to the system, or an empty set to clear
 * them. Only the meeting id is kept, so Send reloads the meeting and its delegates in its own unit
 * of work at call time.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Meetings.Specifications;
using ServerShared;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints
{
    public class SendOfFixedSeatingMeeting : ISendFingerprintData
    {
        private readonly INotifyToSystem _notifyToSystem;
        private readonly int _meetingId;

        public SendOfFixedSeatingMeeting(INotifyToSystem notifyToSystem, int meetingId)
        {
            _notifyToSystem = notifyToSystem;
            _meetingId = meetingId;
        }

        public bool CanSendIfDelegateChanged
        {
            get { return false; }
        }

        /// <summary>
        /// Fingerprints may be resent when a meeting delegate changes, but not when a delegate
        /// alone changes.
        /// </summary>
        public bool CanSendIfMeetingDelegateChanged
        {
            get { return true; }
        }

        public void Clear()
        {
            // Clearing sends an empty list rather than making a separate call.
            _notifyToSystem.SendDelegateFingerprints(new List<DelegateFingerprint>());
        }

        public void Send()
        {
            using (var uow = new EfUnitOfWork())
            {
                var meeting = new MeetingRepository(uow).Query(new MeetingByIdSpec(_meetingId));
                // A meeting missing from the database sends nothing, not even an empty list.
                if (meeting != null)
                {
                    // The spec includes User and User.Fingerprints, so the projection below can
                    // read them.
                    var meetingDelegates =
                        new MeetingDelegateRepository(uow).Fetch(
                            new MeetingDelegatesByMeetingIdIncludeFingerprintsSpec(_meetingId));

                    // Each entry is keyed by the meeting delegate id, not the user id, and holds
                    // the user's fingerprints as Index/Data pairs. A user with no fingerprints
                    // gives an empty collection.
                    _notifyToSystem.SendDelegateFingerprints(meetingDelegates.Select(
                        meetingDelegate => new DelegateFingerprint
                        {
                            DelegateId = meetingDelegate.Id,
                            Fingerprints = meetingDelegate.User.Fingerprints.Select(fp => new DelegateFingerprintData
                            {
                                Index = fp.Index,
                                Data = fp.Data
                            })
                        }));
                }
            }
        }
    }
}
