/*
 * Ends a meeting. HandleStopped takes one of two paths, depending on whether the meeting is the
 * active one. A meeting that is not active can be ended only from Paused or Prepared: its end time
 * and Ended state are saved, then clients, UniCos and event subscribers are told. The active
 * meeting goes further: its agenda item is stopped, the Ended state is saved, seats are reset, and
 * agenda items are named after their speech timer templates. Authorities expire, a temporary
 * meeting with no agenda items is deleted, the discussion is reset, and room seat sensitivities
 * are pushed in the background.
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
using ServerShared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Meetings.ChangeMeetingState
{
    public class End : State
    {
        public End(DataDealer dealer)
            : base(dealer)
        { }

        public override void HandleEdited(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandleStopped(int meetingId)
        {
            // The task is not awaited, so document deletion may still be running while the meeting
            // is ended, and its exceptions are not observed here.
            Task.Run(() => _dealer.DocumentManager.DeleteDocuments()); // Temporary document handling
            using (var context = new EfUnitOfWork())
            {
                // MeetingSeatDetails is loaded eagerly because the background sensitivity task
                // reads it, and that task can run after this using block has disposed the context.
                var meeting = context.Context.MeetingSet.Include(x => x.MeetingRooms).Include(x => x.MeetingSeatDetails).SingleOrDefault(m => m.Id == meetingId);
                // A meeting that is not active takes this branch. A Paused or Prepared one is
                // ended and the method returns; any other state, such as New, reaches the
                // exception at the end of the branch with nothing saved.
                if (_dealer.Data.ActiveMeetingId != meeting.Id)
                {
                    if (meeting.State == _dealer.Data.Meetings.GetMeetingStateDBString(MeetingStatus.Paused) ||
                        meeting.State == _dealer.Data.Meetings.GetMeetingStateDBString(MeetingStatus.Prepared))
                    {
                        meeting.End = DateTime.Now;
                        meeting.State = _dealer.Data.Meetings.GetMeetingStateDBString(MeetingStatus.Ended);
                        context.Context.SaveChanges();

                        // Saved before publishing so that subscribers reading the database see the
                        // Ended state.
                        EventAggregatorUtility.GetInstance().Publish(new MeetingStateChanged(meetingId, MeetingStatus.Ended));

                        // When a meeting is activated, SetActiveConferenceState moves the
                        // conference to NoMeetingActive. Otherwise clients are notified directly,
                        // with a minimal Meeting that carries only the id, state and title.
                        if (_dealer.Data.ConferenceState == ConferenceStatus.MeetingActivated)
                        {
                            _dealer.Data.SetActiveConferenceState(ConferenceStatus.NoMeetingActive, meeting);
                        }
                        else
                        {
                            _dealer.NotifyToClients.ConferenceStateChanged(meeting.Id, new Meeting { Id = meeting.Id, State = meeting.State, Title = meeting.Title }, ConferenceStatus.NoMeetingActive);
                        }

                        _dealer.Data.Meetings.NotifyMeetingStatusChangedToUniCos(meeting.Id, MultiCosMeetingState.SessionClosed);
                        EventAggregatorUtility.GetInstance().Publish(new EventMeetingStopped(meeting));
                        _logger.Info("Timestamp: SetMeetingState STOP");
                        return;
                    }

                    throw new ApplicationException("Can only stop a paused meeting if the meeting is not active.");
                }

                // The agenda item is stopped before the meeting is saved as Ended.
                _dealer.MeetingManager.StopActiveAgendaItem();

                meeting.End = DateTime.Now;
                meeting.State = _dealer.Data.Meetings.GetMeetingStateDBString(MeetingStatus.Ended);
                context.Context.SaveChanges();

                // Seats are reset only after the Ended state has been saved.
                _dealer.MeetingManager.ResetMeetingSeats();

                EventAggregatorUtility.GetInstance().Publish(new MeetingStateChanged(meetingId, MeetingStatus.Ended));

                _dealer.Data.SetActiveConferenceState(ConferenceStatus.NoMeetingActive, meeting);

                _dealer.Data.Meetings.NotifyMeetingStatusChangedToUniCos(meeting.Id, MultiCosMeetingState.SessionClosed);

                // Load agenda items
                meeting.AgendaReference.LoadWithRetry();
                // The agenda and its items are loaded here because both the naming loop and the
                // check for a temporary meeting use them.
                meeting.Agenda.AgendaItems.LoadWithRetry();

                // Load advanced configurations.
                if (meeting.Agenda.AgendaItems != null &&
                    meeting.Agenda.AgendaItems.Any())
                {
                    // Configurations are fetched once, for the active room, and then matched to
                    // each agenda item by template id.
                    var configurations = _dealer.AdvancedTimerConfigurationRepository(context).All(_dealer.Data.ActiveRoom);

                    foreach (var agendaItem in meeting.Agenda.AgendaItems)
                    {
                        // A null template id counts as Guid.Empty. An item that uses the parent
                        // timer and has no template gets the parent label. An item that uses the
                        // parent but has a template id still goes through the lookup. An item
                        // whose id matches no configuration gets "No advance timer setting
                        // selected".
                        if (agendaItem.UseParentAdvancedSpeechTimer == true && agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault() == Guid.Empty)
                        {
                            agendaItem.AdvancedSpeechTimerTemplateName = "Use parent speech timer configuration";
                        }
                        else
                        {
                            // SingleOrDefault throws if two configurations share the same id.
                            var template = configurations.SingleOrDefault(t => t.Id == agendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault());

                            agendaItem.AdvancedSpeechTimerTemplateName = template != null ? template.Name : "No advance timer setting selected";
                        }
                    }

                    // The template names are committed only when the meeting has agenda items.
                    context.Commit();
                }

                // Expire authorities

                foreach (var authority in _dealer.AuthorityManager.GetMeetingAuthorities(meetingId))
                {
                    _dealer.AuthorityManager.SetAuthorityExpired(authority);
                }

                // Deletion comes after the Ended state, the notifications and authority expiry, so
                // those steps still run for a temporary meeting.
                if (meeting.IsTemporary == true && meeting.Agenda.AgendaItems.Count == 0)
                {
                    _dealer.Data.Meetings.DeleteMeeting(meeting.Id);
                }

                Service<IDiscussionService>.Use(service => service.ResetDiscussion());

                Task.Run(() =>
                {
                    // Upload sensitivity to new meeting
                    try
                    {
                        Service<IAudioRoutingService>.Use(service =>
                        {
                            // Except removes identical seat-number and offset pairs. For example,
                            // room seat 3 with offset 2 and meeting seat 3 with offset 5 leaves
                            // (3, 2), so seat 3 is set to 2; a seat whose offsets match is
                            // skipped. A seat with no number gets key 0, and any duplicate key
                            // makes ToDictionary throw.
                            foreach (var item in _dealer.Data.Rooms.GetSeatsInCurrentRoom().ToDictionary(x => x.Number.GetValueOrDefault(), x => x.SensitivityOffset).OrderBy(x => x.Key).Except(meeting.MeetingSeatDetails.ToDictionary(x => x.SeatNumber, x => x.SensitivityOffset).OrderBy(x => x.Key)).ToDictionary(x => x.Key, x => x.Value))
                            {
                                service.SetSensitivityOffset(item.Key, item.Value);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // Failures in the background upload, including duplicate-key errors, are
                        // only logged; the meeting stays Ended.
                        _logger.Error(e);
                    }
                });
               
                // Publish last as the message execution is asynchronous and it will try to access database
                EventAggregatorUtility.GetInstance().Publish(new EventMeetingStopped(meeting));
            }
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
            throw new NotImplementedException();
        }
    }
}
