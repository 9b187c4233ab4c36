/*
 * Records delegate behaviour in the database and pushes each stored record to connected clients.
 * The constructor subscribes to the event aggregator for login, join, logout and microphone-state
 * events. It also keeps the active agenda item id current from the meetings' change event. Each
 * handler opens its own entity context, adds a record, saves it, and only then notifies clients
 * with that record. Login and join write login records. Logout writes a logout record for the
 * active meeting. Microphone events add request records and open or close speaking records of the
 * active meeting.
 */
using System;
using System.Linq;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Meetings;
using NLog;
using ServerShared.MicStateSharedNs;

namespace SolnoRia.Processor.Processors
{
    public class UserBehaviorManagement : global::Caliburn.Micro.IHandle<MeetingUserLogIn>,
        global::Caliburn.Micro.IHandle<MeetingUserLogOutBehavior>, global::Caliburn.Micro.IHandle<DelegateMicrophoneStateChanged>,
global::Caliburn.Micro.IHandle<MeetingUserJoined>
    {
        private DataDealer Dealer;

        /// <summary>
        /// Returns the shared ConferenceData singleton, not a per-instance copy.
        /// </summary>
        public ConferenceData Data => ConferenceData.Instance;

        /// <summary>
        /// Starts at 0 and changes only when a non-null agenda item with a different id arrives.
        /// </summary>
        public int ActiveAgendaItemId { get; set; }

        public UserBehaviorManagement(DataDealer dataDealer)
        {
            Dealer = dataDealer;
            Data.Meetings.ActiveAgendaItemChanged += Meetings_ActiveAgendaItemChanged;
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        private void Meetings_ActiveAgendaItemChanged(AgendaItem item)
        {
            // A null item keeps the previous id.
            if (item == null)
                return;
            if (ActiveAgendaItemId != item.Id)
            {
                ActiveAgendaItemId = item.Id;
            }
        }

        public void Handle(MeetingUserLogIn message)
        {
            try
            {
                // Without a seated meeting user, no record is written.
                var user = message.Seat.OnSeatMeetingUser;
                if (user == null) return;
                // Each record uses its own context, which is disposed when the record is saved.
                using (var device = new CoCoSEntities())
                {
                    var log = new DelegateLoginBehavior()
                    {
                        TimeStamp = DateTime.Now,
                        MeetingId = user.MeetingId,
                        MeetingUserId = user.Id,
                        SeatNumber = message.Seat.Number,
                        Type = (int)message.Seat.AuthenticationType
                    };
                    device.DelegateLoginBehaviorSet.AddObject(log);
                    device.SaveChanges();
                    // Clients are notified only after a successful save; a failed save goes to the
                    // catch, and clients hear nothing.
                    Data.Dealer.NotifyToClients.MeetingUserLoginBehaviorUpdated(log);
                }
            }
            catch (Exception error)
            {
                logger.Error(error, error.Message);
            }
        }

        public void Handle(MeetingUserJoined message)
        {
            try
            {
                if (message.MeetingUser == null)
                    return;

                // The seat is looked up by id through the login data; an unknown seat writes
                // nothing.
                var seat = this.Dealer.LoginData.FetchSeat(message.SeatId);
                if (seat == null)
                    return;

                using (var device = new CoCoSEntities())
                {
                    var log = new DelegateLoginBehavior()
                    {
                        TimeStamp = DateTime.Now,
                        MeetingId = message.MeetingUser.MeetingId,
                        MeetingUserId = message.MeetingUser.Id,
                        SeatNumber = seat.Number,
                        Type = (int)seat.AuthenticationType
                    };
                    device.DelegateLoginBehaviorSet.AddObject(log);
                    device.SaveChanges();
                    Data.Dealer.NotifyToClients.MeetingUserLoginBehaviorUpdated(log);
                }
            }
            catch (Exception error)
            {
                logger.Error(error, error.Message);
            }
        }

        public void Handle(MeetingUserLogOutBehavior message)
        {
            try
            {
                using (var device = new CoCoSEntities())
                {
                    // The user must exist in the database. The meeting id comes from the currently
                    // active meeting, not from the user row.
                    var user = device.MeetingUserSet.SingleOrDefault(x => x.Id == message.MeetingDelegateId);
                    if (user == null)
                        return;

                    var log = new DelegateLogoutBehavior()
                    {
                        TimeStamp = DateTime.Now,
                        MeetingId = Dealer.Data.ActiveMeetingId,
                        MeetingUserId = user.Id,
                        SeatNumber = message.SeatNumber,
                        Type = (int)message.Type
                    };
                    device.DelegateLogoutBehaviorSet.AddObject(log);
                    device.SaveChanges();
                    Data.Dealer.NotifyToClients.MeetingUserLogoutBehaviorUpdated(log);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        public void Handle(DelegateMicrophoneStateChanged message)
        {
            // While the active meeting id is 0, no microphone activity is recorded.
            if (Dealer.Data.ActiveMeetingId == 0)
                return;

            // Only Request, On and Off are handled; any other state writes nothing.
            if (message.State == AudioInputState.Request)
            {
                using (var device = new CoCoSEntities())
                {
                    // Only Requests is included, so lazy loading is what lets
                    // meeting.SpeakBehaviors load when it is enumerated below.
                    device.ContextOptions.LazyLoadingEnabled = true;
                    var meeting = device.MeetingSet.Include(x => x.Requests).SingleOrDefault(x => x.Id == Dealer.Data.ActiveMeetingId);
                    if (meeting != null)
                    {
                        // A new request closes every open speaking record of this user on this seat;
                        // records that already ended keep their EndTime.
                        foreach (var spk in meeting.SpeakBehaviors.Where(x => x.MeetingUserId == message.MeetingUser?.Id && x.SeatNumber == message.SeatNumber && x.EndTime == null).ToList())
                        {
                            spk.EndTime = DateTime.Now;
                        }
                        // MeetingUserId is null when the message has no user. In that case the
                        // loop above closed open records on the seat that have no user.
                        var request = new MicrophoneRequest()
                        {
                            MeetingId = meeting.Id,
                            TimeStamp = DateTime.Now,
                            SeatNumber = message.SeatNumber,
                            MeetingUserId = message.MeetingUser?.Id
                        };
                        meeting.Requests.Add(request);
                        device.SaveChanges();
                        Dealer.NotifyToClients.MeetingMicrophoneRequestUpdated(meeting.Id, request);
                    }
                }
            }
            else if (message.State == AudioInputState.On)
            {
                using (var device = new CoCoSEntities())
                {
                    // Every On event opens a new speaking record with StartTime set and EndTime
                    // left null.
                    var meeting = device.MeetingSet.Include(x => x.SpeakBehaviors).SingleOrDefault(x => x.Id == Dealer.Data.ActiveMeetingId);
                    if (meeting != null)
                    {
                        var speak = new MicrophoneSpeakBehavior()
                        {
                            MeetingId = meeting.Id,
                            StartTime = DateTime.Now,
                            SeatNumber = message.SeatNumber,
                            MeetingUserId = message.MeetingUser?.Id
                        };
                        meeting.SpeakBehaviors.Add(speak);
                        device.SaveChanges();
                        Dealer.NotifyToClients.MeetingMicrophoneSpeakBehaviorUpdated(meeting.Id, speak);
                    }
                }
            }
            else if (message.State == AudioInputState.Off)
            {
                using (var device = new CoCoSEntities())
                {
                    var meeting = device.MeetingSet.Include(x => x.SpeakBehaviors).SingleOrDefault(x => x.Id == Dealer.Data.ActiveMeetingId);
                    if (meeting != null)
                    {
                        // The open record is matched by seat alone, not by user. If none is open,
                        // nothing is saved or sent.
                        var speak = meeting.SpeakBehaviors.SingleOrDefault(x => x.SeatNumber == message.SeatNumber && x.EndTime == null);
                        if (speak != null)
                        {
                            speak.EndTime = DateTime.Now;
                            device.SaveChanges();
                            Dealer.NotifyToClients.MeetingMicrophoneSpeakBehaviorUpdated(meeting.Id, speak);
                        }
                    }
                }
            }
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
