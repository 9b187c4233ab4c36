/*
 * Moves a meeting into the Running state, the only transition this state object carries out, and
 * sets up the processor for the running meeting. The state recorded by Prepared decides whether
 * this is a resume or a fresh start. A resume closes the open pause timestamp; a fresh start sets
 * the start time. After the save, the method sets the active agenda, turns off vote buttons and
 * LEDs, revalidates documents after a pause, switches the conference state and notifies the
 * aggregator, the agenda, the API and the timers.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Threading.Tasks;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using NLog;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using Group = SolnoRia.DataAccess.Group;

namespace SolnoRia.Processor.Meetings.ChangeMeetingState
{
    public class Running : State
    {
        public Running(DataDealer dealer) : base(dealer) { }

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
            throw new NotImplementedException();
        }

        public override void HandlePrepared(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandleRunning(int meetingId)
        {
            using (EfUnitOfWork unitOfWork = new EfUnitOfWork())
            {
                Meeting meeting = unitOfWork.Context.MeetingSet.Include("MeetingRooms").SingleOrDefault(m => m.Id == meetingId);

                // If the meeting cannot become the active one, the method throws before anything
                // is saved, and the unit of work is disposed with its changes discarded.
                if (!_dealer.Data.SetActiveMeetingId(meeting.Id))
                {
                    _logger.Error("Meeting was not able to start.");
                    throw new ApplicationException("Meeting was not able to start.");
                }

                // This is the stored state at the time of this call, kept apart from the state
                // recorded before preparing, and the two are tested separately below.
                var oldState = meeting.State;
                meeting.State = MeetingStatus.Running.ToString();

                //Resumed!!
                TimeStamp resumedTimeStamp = null;

                // The state recorded by Prepared decides between a resume and a fresh start, with
                // the comparison ignoring case; none is recorded when a running meeting is restored
                // at the server's start without being prepared, which is a fresh start.
                if (string.Equals(_dealer.MeetingManager.StateBeforeMeetingPrepared, MeetingStatus.Paused.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    meeting.PausedTimeStamps.Load();

                    // The first pause timestamp still marked Running is closed with the current
                    // time and marked Complete. If there is none, resumedTimeStamp stays null and
                    // clients get no paused-time update.
                    var pausedTimeStamps =
                        meeting.PausedTimeStamps.FirstOrDefault(y => y.State == Enum.GetName(typeof(TimeStampState), TimeStampState.Running));

                    if (pausedTimeStamps != null)
                    {
                        pausedTimeStamps.EndTime = DateTime.Now;
                        pausedTimeStamps.State = Enum.GetName(typeof(TimeStampState), TimeStampState.Complete);
                    }

                    resumedTimeStamp = pausedTimeStamps;
                }
                else
                {
                    // Example: an end of 10:00 and a start set now to 11:00 moves the end to
                    // 11:00, so the end is never before the start. An end after the start is kept.
                    meeting.Start = DateTime.Now;
                    if (meeting.End != null)
                    {
                        if (meeting.End.Value.CompareTo(meeting.Start.Value) < 0)
                        {
                            meeting.End = DateTime.Now;
                        }
                    }
                }

                unitOfWork.Context.SaveChanges();

                if (resumedTimeStamp != null)
                {
                    _dealer.NotifyToClients.MeetingPuausedTimeUpdated(meeting.Id, resumedTimeStamp.MemoryDeepClone());
                }

                // The agenda was not included in the query above, so it is loaded before its id is
                // read.
                meeting.AgendaReference.Load();
                _dealer.Data.ActiveAgendaId = meeting.Agenda.Id;

                // Buttons are disabled here when the meeting is started. Otherwise they are kept like it was when the room is not reconfigured.
                _dealer.ButtonLedManager.SetButtonsEnabled(9999, 9999, VoteButtonState.Off);
                _dealer.ButtonLedManager.SetLed(9999, 9999, VoteLedState.Off);

                // for reporting we should validate new documents added in paused state.
                if (MeetingStatus.Paused.ToString().Equals(oldState, StringComparison.InvariantCultureIgnoreCase))
                {
                    _dealer.DocumentManager.ValidateDocuments(unitOfWork, meetingId);
                    Task.Run(() => { _dealer.DocumentManager.NotifyFilesToNFS(meeting.Id); });
                }

                _dealer.Data.SetActiveConferenceState(ConferenceStatus.MeetingActivated, meeting);

                //this goes to eventbroker with the EventAggregatorUtility - not to forget!! :-)))
                EventAggregatorUtility.GetInstance()
                    .Publish(new MeetingStateChanged(meetingId, MeetingStatus.Running));

                // update the agenda item state
                var items = unitOfWork.Context.AgendaItemSet.Include(s => s.AgendaItemSpeechTimeSettings).Where(x => x.Agenda.Meeting.Id == _dealer.Data.ActiveMeetingId).ToList();
                if (items.Any())
                {
                    var item = items.FirstOrDefault(x => x.State == "active");
                    if (item != null)
                    {
                        _dealer.Data.Meetings.UpdateAgendaItemStateOnMeetingStarted(item);
                    }
                }
                // notify meeting-status to API - if any - if not paused (new or paused)
                // otherwise there is no way of knowing if it is paused or started.

                if (_dealer.MeetingManager.StateBeforeMeetingPrepared !=
                    MeetingStatus.Paused.ToString())
                {
                    _dealer.Data.Meetings.NotifyMeetingStatusChangedToUniCos(meeting.Id,
                        MultiCosMeetingState.SessionOpening);
                }
                else
                {
                    _dealer.Data.Meetings.NotifyMeetingStatusChangedToUniCos(meeting.Id,
                        MultiCosMeetingState.SessionResuming);
                }
                _dealer.TimerManager.NotifySpeechTimeStates();
                // The event is published on a worker thread and is not awaited, so its handlers
                // may run after this method returns.
                Task.Run(() => EventAggregatorUtility.GetInstance().Publish(new EventMeetingStarted(meeting)));
            }
        }
    }
}
