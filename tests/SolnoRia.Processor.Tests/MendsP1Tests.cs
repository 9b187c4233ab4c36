/*
 * Processor tests in the shared ProcessorTests class. They use the fixture's server with mocked
 * clients and system, plus its Client. Each test seeds rows directly with a context and drives the
 * processor through Client or a processor class. It then checks the stored rows or verifies the
 * calls the mocks received. A test that swaps a private dependency by reflection puts the original
 * back in a finally block, because later tests run on the same server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoConServiceApiClient.Api;
using AuthorityData = CoConServiceApiClient.Model.AuthorityData;
using Moq;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.NotifyMeetingState;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory;
using Xunit;

namespace SolnoRia.Processor.Tests
{
    public partial class ProcessorTests
    {
        [Fact]
        public void AVotingItemSavedWithAVoteTimeKeepsItWhenItHadNoneYet()
        {
            int itemId;
            using (var context = new CoCoSEntities())
            {
                var meeting = new Meeting { Title = "M", State = "New", DefaultLanguage = new Language { Name = "English" } };
                // Stored with speech time settings but no voting time setting, which is the case
                // the update must fill.
                var item = new VotingAgendaItem { Title = "Vote", Description = "", State = "New", VoteState = "New", Sequence = 1, SequenceString = "1", MajorityValue = 50, AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings() };
                item.Agenda = new Agenda { Title = "A", State = "New", Meeting = meeting };
                context.AgendaItemSet.AddObject(item);
                context.SaveChanges();
                itemId = item.Id;
            }

            // As the tools send an edited voting item: its vote time set.
            Client.UpdateAgendaItem(itemId, new VotingAgendaItem
            {
                Id = itemId, Title = "Vote", Description = "", State = "New", VoteState = "New", Sequence = 1, SequenceString = "1", MajorityValue = 50,
                VotingAgendaTimeSetting = VotingAgendaTimeSettings.CreateVotingAgendaTimeSettings(0, TimeSpan.FromMinutes(2), TimeSpan.FromMinutes(1), false, TimeSpan.Zero, TimeSpan.Zero),
            });

            using (var context = new CoCoSEntities())
            {
                // The null-conditional makes a missing setting fail the Equal check instead of
                // throwing.
                var stored = context.AgendaItemSet.OfType<VotingAgendaItem>().Include("VotingAgendaTimeSetting").Single(i => i.Id == itemId);
                Assert.Equal(TimeSpan.FromMinutes(2), stored.VotingAgendaTimeSetting?.SpeechTime);
            }
        }

        [Fact]
        public void TheClientsAreToldWhichGroupsLeftAMeeting()
        {
            int meetingId, groupId, meetingGroupId;
            using (var context = new CoCoSEntities())
            {
                var meeting = new Meeting { Title = "With a group", State = "New", DefaultLanguage = new Language { Name = "English" } };
                // CreateGroup gets id 0. The real Group and MeetingGroup ids are read after the
                // save.
                var meetingGroup = new MeetingGroup { Group = Group.CreateGroup(0, "Group", DateTime.Today), Meeting = meeting };
                context.MeetingGroupSet.AddObject(meetingGroup);
                context.SaveChanges();
                meetingId = meeting.Id;
                groupId = meetingGroup.Group.Id;
                meetingGroupId = meetingGroup.Id;
            }

            Assert.Equal(ProcessorState.Ok, Client.RemoveGroupsFromMeeting(meetingId, new List<int> { groupId }).State);

            // The clients must be told the MeetingGroup rows' ids, here only meetingGroupId, not
            // the Group id that was passed in.
            _server.Clients.Verify(c => c.GroupsInMeetingRemoved(meetingId, It.Is<List<MeetingGroup>>(groups => groups.Select(g => g.Id).SequenceEqual(new[] { meetingGroupId }))));
        }

        [Fact]
        public void AMeetingWithoutALoginMethodIsPreparedOnTheCentralUnit()
        {
            int meetingId;
            using (var context = new CoCoSEntities())
            {
                var meeting = new Meeting { Title = "No login method", State = "New", DefaultLanguage = new Language { Name = "English" }, Agenda = new Agenda { Title = "A", State = "New" } };
                meeting.MeetingUsers.Add(new MeetingUser { User = User.CreateUser(0, "Delegate", "Two", Guid.NewGuid(), DateTime.Today, "2", "", "") });
                context.MeetingSet.AddObject(meeting);
                context.SaveChanges();
                meetingId = meeting.Id;
            }

            // Sent with SessionOpening for a meeting whose only user has no login set up. The
            // system mock must still receive that status for the meeting.
            new NotifyMeetingPrepared(_server.Dealer).Send(new NotifyMeetingStatusChangedToUniCos { MeetingId = meetingId, Status = MultiCosMeetingState.SessionOpening });

            _server.System.Verify(s => s.NotifyMeetingStatusToMulticos(meetingId, MultiCosMeetingState.SessionOpening));
            // Its twins, on the same meeting: required presence in free seating, and the fingerprint senders.
            Assert.IsType<DisableDiscussionOfOtherMeeting>(DisableDiscussionCapabilityFactory.Create(_server.Dealer,
                new Meeting { IsParticipantMandatory = true, CoconAuthenticationMode = (int)MeetingAuthenticationMode.FreeSeat }));
            // A meeting with no fields set is expected to get the SendOfOtherMeeting sender.
            Assert.IsType<SendOfOtherMeeting>(SendFingerprintDataFactory.Create(_server.System.Object, new Meeting()));
        }

        [Fact]
        public void AnEditedMeetingThatCannotBeStoredAgainKeepsItsAuthoritiesUnderItsOwnId()
        {
            int meetingId;
            using (var context = new CoCoSEntities())
            {
                var meeting = new Meeting { Title = "Edited", State = "New", DefaultLanguage = new Language { Name = "English" }, Agenda = new Agenda { Title = "A", State = "New" } };
                context.MeetingSet.AddObject(meeting);
                context.SaveChanges();
                meetingId = meeting.Id;
            }
            var authorities = new Mock<IAuthoritiesApi>();
            // Swaps the meetings data's private authorities API for a mock, so the registrations
            // can be verified. The finally block puts the original back on the shared server.
            var field = typeof(Meetings.MeetingData).GetField("_authoritiesApi", BindingFlags.NonPublic | BindingFlags.Instance);
            var api = field.GetValue(_server.Dealer.Data.Meetings);
            field.SetValue(_server.Dealer.Data.Meetings, authorities.Object);
            try
            {
                // With an agenda item that has no description, which the store cannot take.
                var edited = new Meeting { Id = meetingId, Title = "Edited", CoCoSEditState = ObjectState.Modified, Agenda = new Agenda { Title = "A", State = "New" } };
                edited.Agenda.AgendaItems.Add(new AgendaItem { Title = "a", State = "New", Sequence = 1, SequenceString = "1" });
                edited.AuthorityBadge.Add(new Authority { Id = 77, BadgeNumber = "B", UserFrom = new User { Id = 1 }, UserTo = new User { Id = 2 } });

                // The save must report a failure for this meeting.
                Assert.NotEqual(ProcessorState.Ok, Client.SaveMeeting(edited).State);

                // Even though the save failed, the authority is expected to be registered under
                // the edited meeting's id as a string and never under "0".
                authorities.Verify(a => a.AuthoritiesRegisterAuthority(It.Is<AuthorityData>(d => d.MeetingId == meetingId.ToString() && d.BadgeNumber == "B")));
                authorities.Verify(a => a.AuthoritiesRegisterAuthority(It.Is<AuthorityData>(d => d.MeetingId == "0")), Times.Never);
            }
            finally
            {
                field.SetValue(_server.Dealer.Data.Meetings, api);
            }
        }
    }
}
