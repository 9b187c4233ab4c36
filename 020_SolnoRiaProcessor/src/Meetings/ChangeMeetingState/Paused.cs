/*
 * Pauses the active meeting. HandlePaused first copies the meeting, seat and agenda speech timers
 * into their settings rows and pauses each timer. It then stops the agenda item, sets the Paused
 * state and adds a paused-time stamp, and one SaveChanges writes all of these together. After the
 * save it switches off the instant timer, notifies clients, stops blinking microphone LEDs, resets
 * seats, publishes the events and sets the conference to NoMeetingActive.
 */
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Services.AudioRouting;
using SolnoRia.ClientFramework.Services.Discussion;
using NLog;
using Quartz.Util;
using ServerShared;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Meetings.ChangeMeetingState
{
    public class Paused : State
    {
        public Paused(DataDealer dealer)
            : base(dealer)
        { }

        public override void HandleEdited(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandleStopped(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandleNew(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandlePaused(int meetingId)
        {
            // Document deletion runs unawaited on the thread pool, in parallel with the pause.
            Task.Run(() => _dealer.DocumentManager.DeleteDocuments()); // Temporary document handling
            using (var context = new CoCoSEntities())
            {
                var meeting = context.MeetingSet.Include(x => x.MeetingRooms).Include(x => x.Agenda).SingleOrDefault(m => m.Id == meetingId);

                // This check runs before anything is changed, so with no active synoptic the
                // meeting is left untouched.
                if (_dealer.Data.ActiveSynoptic == 0)
                {
                    throw new ApplicationException("No synoptic when meeting has paused, should not happen.");
                }

                // Loads the reference
                meeting.MeetingSpeechTimeSettingsReference.Load();

                // Update active speech timer state to the meeting settings
                UpdateTimerSetting(meeting.MeetingSpeechTimeSettings, _dealer.TimerManager.MeetingSpeechTimer);
                // Only seats that currently have a timer are looked up. The query filters by the
                // active meeting id, not by the meetingId argument, and rows with no seat are
                // dropped in memory after ToList.
                var allSeatIds = _dealer.TimerManager.TimersForSeats.Keys.ToList();

                foreach (var setting in context.SpeechTimeSettingsSet
                    .OfType<SeatSpeechTimeSettings>()
                    .Include(s => s.Seat)
                    .Where(x => x.MeetingId == _dealer.Data.ActiveMeetingId &&
                        allSeatIds.Contains(x.Seat.Id))
                        .ToList().Where(s => s.Seat != null))
                {
                    // When no timer is returned for a seat, UpdateTimerSetting returns without
                    // changing that seat's settings.
                    UpdateTimerSetting(setting, _dealer.TimerManager.TimersForSeats.TryGetAndReturn(setting.Seat.Id));
                }

                // Update active instant speech timer state to the agenda settings
                var agendaItemId = _dealer.TimerManager.AgendaTimer.Context;
                // The agenda timer's Context is an object. Agenda settings are updated only when
                // it holds an int, which is used as the agenda item id.
                if (agendaItemId is int)
                {
                    // FirstOrDefault can return null, and UpdateTimerSetting then skips the
                    // update.
                    var setting = context.SpeechTimeSettingsSet.OfType<AgendaItemSpeechTimeSettings>().FirstOrDefault(x => x.AgendaItem.Id == (int)agendaItemId);
                    UpdateTimerSetting(setting, _dealer.TimerManager.AgendaTimer);
                }

                _dealer.MeetingManager.StopActiveAgendaItem();

                // The state, the timer snapshots and the new timestamp all go to the database in
                // the single SaveChanges below.
                meeting.State = _dealer.Data.Meetings.GetMeetingStateDBString(MeetingStatus.Paused);

                meeting.PausedTimeStamps.Load();
                // The stamp opens with start and end both set to now and the Running state.
                var timestamp = new TimeStamp
                {
                    StartTime = DateTime.Now,
                    EndTime = DateTime.Now,
                    State = Enum.GetName(typeof(TimeStampState), TimeStampState.Running),
                };

                meeting.PausedTimeStamps.Add(timestamp);
                var notifyTimestamp = timestamp;

                context.SaveChanges();

                // UseInstantAdvancedSpeechTimer is nullable, so both null and false skip this
                // step.
                if (meeting.UseInstantAdvancedSpeechTimer == true)
                {
                    _dealer.MeetingManager.ChangeMeetingInstantSpeechTimer(_dealer.Data.ActiveRoom, meeting.Id, false);
                }

                if (notifyTimestamp != null)
                {
                    _dealer.NotifyToClients.MeetingPuausedTimeUpdated(meeting.Id, notifyTimestamp);
                }

                foreach (var seat in _dealer.LoginData.SeatsInActiveMeeting.Where(s => s.IsMulticosUnitLedBlinking))
                {
                    seat.SetMicrophoneBlinking(false);
                }

                // Seats are reset only after the Paused state and timer values have been saved.
                _dealer.MeetingManager.ResetMeetingSeats();

                EventAggregatorUtility.GetInstance().Publish(new MeetingStateChanged(meetingId, MeetingStatus.Paused));

                _dealer.Data.SetActiveConferenceState(ConferenceStatus.NoMeetingActive, meeting);

                // UniCos receives SessionPausing; End sends SessionClosed for a stopped meeting.
                _dealer.Data.Meetings.NotifyMeetingStatusChangedToUniCos(meeting.Id, MultiCosMeetingState.SessionPausing);
                EventAggregatorUtility.GetInstance().Publish(new EventMeetingStopped(meeting));
            }
        }

        /// <summary>
        /// Copies a timer's current values into its settings row; either argument being null makes
        /// this a no-op. IsRunning stores the opposite of IsPaused. For example, a timer that is
        /// running at pause time is saved with IsRunning true and is then paused, so the saved
        /// state still shows it was running.
        /// </summary>
        private void UpdateTimerSetting(SpeechTimeSettings settings, CoConTimer timer)
        {
            if (settings == null || timer == null)
            {
                return;
            }

            settings.SpeechTime = timer.SpeechTime;
            settings.IsRunning = timer.IsPaused ? false : true;
            settings.SpeechTimeUsed = timer.SpeechTimeUsed;
            settings.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;

            timer.Pause(); // Must stop timer so UpdateSpeechTimerWork doesn't save tick to database.
        }

        public override void HandlePrepared(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandleRunning(int meetingId)
        {
            throw new NotImplementedException();
        }
    }
}
