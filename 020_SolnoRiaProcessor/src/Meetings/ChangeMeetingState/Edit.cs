/*
 * Records that one meeting is being edited: HandleEdited opens its own entity context, sets the
 * stored State of the meeting with the given id to the database string that the Meetings data
 * layer gives for MeetingStatus.Editing, and saves it. Nothing is published or sent to clients.
 */
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Services.AudioRouting;
using SolnoRia.ClientFramework.Services.Discussion;
using NLog;
using ServerShared;
using System;
using System.Linq;

namespace SolnoRia.Processor.Meetings.ChangeMeetingState
{
    public class Edit : State
    {
        public Edit(DataDealer dealer)
            : base(dealer)
        { }

        public override void HandleEdited(int meetingId)
        {
            using (var context = new CoCoSEntities())
            {
                // Single throws when no meeting, or more than one, has this id, so an unknown id
                // fails before SaveChanges and nothing is written.
                context.MeetingSet.Single(m => m.Id == meetingId).State = _dealer.Data.Meetings.GetMeetingStateDBString(MeetingStatus.Editing);
                context.SaveChanges();
            }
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
            throw new NotImplementedException();
        }
    }
}
