/*
 * Tests for the data-access layer, run against one database that the fixture recreates for the
 * whole class. Each test seeds rows through a raw context or a unit of work. It commits them and
 * then opens a fresh unit of work or context to read them back, so the assertions see what was
 * stored rather than objects the context still tracks. The static helpers register new entities
 * with a context and fill the fields the tests need. The later tests call the entities' copy
 * methods and change notification without any database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.DatabaseOptions;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess.Repository.Rooms;
using Xunit;

namespace SolnoRia.DataAccess.Tests
{
    /// <summary>
    /// The server's database, created by CoCoSEntitiesHelper as the server's default: a SQLite file beside the
    /// server settings (XDG_DATA_HOME of these tests, see the runsettings).
    /// </summary>
    public class DatabaseFixture
    {
        /// <summary>
        /// Read after the connection string is copied into the settings and before
        /// CreateNewDatabase runs, so it records what the helper saw once the file was deleted.
        /// </summary>
        public readonly DatabaseState StateBeforeCreation;
        public readonly bool Created;

        public DatabaseFixture()
        {
            // Starting without the file lets the first test expect NOT_EXISTING. File.Delete does
            // not throw when the file is already missing.
            File.Delete(Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "Dalvator_CoCoS.db"));
            var helper = new CoCoSEntitiesHelper();
            // The database check and the creation come after this copy. Each test's units of work
            // and contexts are opened later, once the fixture has run.
            helper.CopyDefaultConnectionStringToSettings();
            StateBeforeCreation = helper.CheckIfDatabaseExists();
            Created = helper.CreateNewDatabase();
        }
    }

    /// <summary>
    /// xUnit builds the fixture once and shares it among all tests of this class, so the database
    /// is shared. Tests therefore find their rows by the ids they saved rather than by counting
    /// whole tables.
    /// </summary>
    public class DataAccessTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture _database;

        public DataAccessTests(DatabaseFixture database)
        {
            _database = database;
        }

        /// <summary>
        /// Registers the entity with the context's object set for T and returns it, so helpers can
        /// nest calls. Nothing is written until SaveChanges or Commit.
        /// </summary>
        private static T Add<T>(CoCoSEntities context, T entity) where T : class
        {
            context.CreateObjectSet<T>().AddObject(entity);
            return entity;
        }

        private static Room NewRoom(CoCoSEntities context) => Add(context, new Room { Name = "Room" });

        private static Meeting NewMeeting(CoCoSEntities context)
        {
            // Each call adds its own Language, so two meetings made here never share one.
            var language = Add(context, new Language { Name = "English" });
            return Add(context, new Meeting { Title = "Meeting", State = "New", DefaultLanguage = language });
        }

        /// <summary>
        /// Each call gets a new Guid for UserId, so users made with the same name still differ.
        /// </summary>
        private static User NewUser(CoCoSEntities context, string name) =>
            Add(context, new User { Name = name, FirstName = "F", UserId = Guid.NewGuid(), ActiveFrom = DateTime.Now, PinId = "", AuthorityBadgeNumber = "", DefaultNameplateLayout = "" });

        /// <summary>
        /// The item is not added to a set. It reaches the context through its Agenda reference when
        /// that agenda is already tracked there.
        /// </summary>
        private static AgendaItem NewAgendaItem(Agenda agenda, string title) =>
            new AgendaItem { Title = title, Description = "", State = "New", Agenda = agenda, AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings { SpeechTime = TimeSpan.FromMinutes(3) } };

        [Fact]
        public void TheHelperCreatesTheDatabaseWhereThereIsNone()
        {
            var helper = new CoCoSEntitiesHelper();
            Assert.Equal(DatabaseState.NOT_EXISTING, _database.StateBeforeCreation);
            Assert.True(_database.Created);
            Assert.Equal(DatabaseState.OK, helper.CheckIfDatabaseExists());
            Assert.Equal(DatabaseState.OK, helper.TestConnection());
            // On a database created moments ago, the update to the current version is expected to
            // succeed.
            Assert.True(helper.UpdateDatabaseToCurrentVersion());
        }

        [Fact]
        public void RoomUpdateMatchesButtonsAndLabelsByIndex()
        {
            // Stored first: buttons 1 and 2 and label 1. The update sends buttons 2 and 3 and no
            // labels. Expected afterwards: button 1 gone, button 2 changed to "Light" with State
            // true, button 3 added, and no labels.
            int roomId;
            using (var unitOfWork = new EfUnitOfWork())
            {
                var room = NewRoom(unitOfWork.Context);
                room.CustomButtons.Add(new CustomButton { Index = 1, Text = "Coffee", FontColorHex = "#000", BackgroundColorHex = "#fff" });
                room.CustomButtons.Add(new CustomButton { Index = 2, Text = "Lights", FontColorHex = "#000", BackgroundColorHex = "#fff" });
                room.CustomLabels.Add(new CustomLabel { Index = 1, Text = "Hall", FontColorHex = "#000" });
                unitOfWork.Commit();
                roomId = room.Id;
            }

            // A detached room carrying only an Id and its new collections, built outside any unit
            // of work, as a caller would send it.
            var changed = new Room { Id = roomId };
            changed.CustomButtons.Add(new CustomButton { Index = 2, Text = "Light", FontColorHex = "#111", BackgroundColorHex = "#eee", State = true, RoomId = roomId });
            changed.CustomButtons.Add(new CustomButton { Index = 3, Text = "Blinds", FontColorHex = "#000", BackgroundColorHex = "#fff", RoomId = roomId });
            using (var unitOfWork = new EfUnitOfWork())
            {
                new RoomRepository(unitOfWork).Update(changed);
                unitOfWork.Commit();
                // An id with no stored room is expected to throw rather than add a room.
                Assert.Throws<ApplicationException>(() => new RoomRepository(unitOfWork).Update(new Room { Id = -1 }));
            }

            // A new unit of work, so the room is read from the database and not from the context
            // that just committed.
            using (var unitOfWork = new EfUnitOfWork())
            {
                var room = new RoomRepository(unitOfWork).Get(roomId);
                Assert.Equal(new[] { 2, 3 }, room.CustomButtons.OrderBy(b => b.Index).Select(b => b.Index));
                Assert.True(room.CustomButtons.Single(b => b.Index == 2).State);
                Assert.Equal("Light", room.CustomButtons.Single(b => b.Index == 2).Text);
                Assert.Empty(room.CustomLabels);
            }
        }

        [Fact]
        public void OneTimerTemplateOfARoomIsTheDefaultAndUpdatesReplaceItsSettings()
        {
            // Template B is added as the default, then SetDefault moves the default to A. The
            // final check expects A to be default and B not, so one room ends with a single
            // default.
            var first = Guid.NewGuid();
            var second = Guid.NewGuid();
            int roomId;
            using (var unitOfWork = new EfUnitOfWork())
            {
                var room = NewRoom(unitOfWork.Context);
                unitOfWork.Commit();
                roomId = room.Id;
                var repository = new AdvancedTimerConfigurationRepository(unitOfWork);
                repository.Add(new AdvancedSpeechTimerTemplate { Id = second, Name = "B", RoomId = roomId, IsDefault = true });
                var template = new AdvancedSpeechTimerTemplate { Id = first, Name = "A", RoomId = roomId };
                template.DelegateSpeechTimerSettings.Add(new AdvancedDelegateSpeechTimerSettings { Id = Guid.NewGuid(), UserId = 1, SpeechTime = TimeSpan.FromMinutes(2) });
                repository.Add(template);
                unitOfWork.Commit();
                // SetDefault runs after the templates are committed, so both rows already exist
                // when it is called.
                repository.SetDefault(roomId, first);
                unitOfWork.Commit();
            }

            // The update has no RoomId and a new settings list. The check expects A to stay in its
            // room and its stored setting (UserId 1, two minutes) to be replaced by this one
            // (UserId 2, ninety seconds).
            var update = new AdvancedSpeechTimerTemplate { Id = first, Name = "A" };
            var kept = new AdvancedDelegateSpeechTimerSettings { Id = Guid.NewGuid(), TemplateId = first, UserId = 2, SpeechTime = TimeSpan.FromSeconds(90) };
            update.DelegateSpeechTimerSettings.Add(kept);
            using (var unitOfWork = new EfUnitOfWork())
            {
                new AdvancedTimerConfigurationRepository(unitOfWork).Update(update);
                unitOfWork.Commit();
            }

            using (var unitOfWork = new EfUnitOfWork())
            {
                var repository = new AdvancedTimerConfigurationRepository(unitOfWork);
                // The assertion relies on All returning A before B.
                Assert.Equal(new[] { "A", "B" }, repository.All(roomId).Select(t => t.Name));
                Assert.Equal(new[] { true, false }, repository.All(roomId).Select(t => t.IsDefault));
                var setting = repository.Get(first).DelegateSpeechTimerSettings.Single();
                Assert.Equal(2, setting.UserId);
                Assert.Equal(TimeSpan.FromSeconds(90), setting.SpeechTime);
            }
        }

        [Fact]
        public void AgendaItemTimersAreMadeFromItsTemplateForTheMeetingUsers()
        {
            // Only Speaker gets a setting on the template, so the item using it should get exactly
            // one delegate timer, with four minutes of speech and one of warning. Listener is a
            // meeting user but gets no timer.
            int itemId, meetingId, plainItemId;
            var templateId = Guid.NewGuid();
            using (var context = new CoCoSEntities())
            {
                var room = NewRoom(context);
                room.AdvancedSpeechTimerTemplates.Add(new AdvancedSpeechTimerTemplate { Id = templateId, Name = "T" });
                var meeting = NewMeeting(context);
                var agenda = Add(context, new Agenda { Title = "Agenda", State = "New", Meeting = meeting });
                var user = NewUser(context, "Speaker");
                var other = NewUser(context, "Listener");
                Add(context, new MeetingUser { User = user, Meeting = meeting });
                Add(context, new MeetingUser { User = other, Meeting = meeting });
                // The first save gives the user its Id, which the template setting below stores as
                // a plain UserId.
                context.SaveChanges();
                var template = room.AdvancedSpeechTimerTemplates.Single();
                template.DelegateSpeechTimerSettings.Add(new AdvancedDelegateSpeechTimerSettings { Id = Guid.NewGuid(), UserId = user.Id, SpeechTime = TimeSpan.FromMinutes(4), WarningTime = TimeSpan.FromMinutes(1) });
                var item = NewAgendaItem(agenda, "With timers");
                item.AdvancedSpeechTimerTemplateId = templateId;
                var plain = NewAgendaItem(agenda, "Without");
                // This second save writes the setting and both agenda items. Only "With timers"
                // points at the template.
                context.SaveChangesWithRetry();
                itemId = item.Id;
                plainItemId = plain.Id;
                meetingId = meeting.Id;
            }

            using (var unitOfWork = new EfUnitOfWork())
            {
                var repository = new AgendaAdvancedSpeechTimerRepository(unitOfWork);
                // Create runs for both items. The item without a template is expected to end up
                // with no timers rather than fail.
                repository.Create(meetingId, itemId);
                repository.Create(meetingId, plainItemId);
                unitOfWork.Commit();
            }

            using (var unitOfWork = new EfUnitOfWork())
            {
                var repository = new AgendaAdvancedSpeechTimerRepository(unitOfWork);
                var timer = repository.Get(itemId).DelegateSpeechTimers.Single();
                Assert.Equal(TimeSpan.FromMinutes(4), timer.SpeechTime);
                Assert.Equal(TimeSpan.FromMinutes(1), timer.WarningTime);
                Assert.Empty(repository.Get(plainItemId).DelegateSpeechTimers);
                // The cleared timers are read back through a new repository on the same unit of
                // work, after the commit.
                repository.ClearTimers(itemId);
                unitOfWork.Commit();
                Assert.Empty(new AgendaAdvancedSpeechTimerRepository(unitOfWork).Get(itemId).DelegateSpeechTimers);
            }
        }

        [Fact]
        public void DatabaseOptionsAreOneRowWhoseBadgeAndRequestOptionsChange()
        {
            // Neither Update is followed by a Commit, so the values read back in a fresh context
            // must have been saved by Update itself.
            using (var unitOfWork = new EfUnitOfWork())
            {
                new DatabaseOptionsRepository(unitOfWork).Update(new DatabaseOptions { BadgeOption = 1, MaxBadgeNumber = 10 });
                // Expected result: a single row with BadgeOption 2 and IsRequestSession true, but
                // MaxBadgeNumber still 10. The second call's 99 is not taken.
                new DatabaseOptionsRepository(unitOfWork).Update(new DatabaseOptions { BadgeOption = 2, MaxBadgeNumber = 99, IsRequestSession = true });
            }

            using (var context = new CoCoSEntities())
            {
                var options = context.DatabaseOptionsSet.Single();
                Assert.Equal(2, options.BadgeOption);
                Assert.True(options.IsRequestSession);
                Assert.Equal(10, options.MaxBadgeNumber);
            }
        }

        /// <summary>
        /// Filters meeting users by meeting id and asks the repository to load each one's User with
        /// it.
        /// </summary>
        private class MeetingUsersOfMeetingWithUser : Specification<MeetingUser>
        {
            public MeetingUsersOfMeetingWithUser(int meetingId) : base(mu => mu.MeetingId == meetingId)
            {
                AddInclude(mu => mu.User);
            }
        }

        [Fact]
        public void SpecificationsSelectAndIncludeAndTheGraphOutlivesItsContext()
        {
            int meetingId;
            using (var context = new CoCoSEntities())
            {
                var meeting = NewMeeting(context);
                Add(context, new MeetingUser { User = NewUser(context, "Alpha"), Meeting = meeting });
                // Beta joins a second meeting, so the filter must exclude Beta's row for Alpha's
                // meeting.
                Add(context, new MeetingUser { User = NewUser(context, "Beta"), Meeting = NewMeeting(context) });
                context.SaveChanges();
                meetingId = meeting.Id;
            }

            MeetingUser detached;
            using (var unitOfWork = new EfUnitOfWork())
            {
                var repository = new MeetingDelegateRepository(unitOfWork);
                var meetingUsers = repository.Fetch(new MeetingUsersOfMeetingWithUser(meetingId));
                Assert.Equal("Alpha", meetingUsers.Single().User.Name);
                // When no row matches, Query is expected to return null rather than throw.
                Assert.Null(repository.Query(new MeetingUsersOfMeetingWithUser(-1)));
                // Detached while the context is still open. After the using block ends, the User
                // loaded with it stays readable and the object reports Detached.
                detached = unitOfWork.Context.DetachObjectGraph(repository.Query(new MeetingUsersOfMeetingWithUser(meetingId)));
            }

            Assert.Equal("Alpha", detached.User.Name);
            Assert.Equal(System.Data.EntityState.Detached, detached.EntityState);
        }

        [Fact]
        public void ACopiedMeetingGetsItsOwnAgendaSettingsAndParticipants()
        {
            int meetingId;
            using (var context = new CoCoSEntities())
            {
                var meeting = NewMeeting(context);
                meeting.IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings { SpeechTime = TimeSpan.FromMinutes(5) };
                var agenda = Add(context, new Agenda { Title = "Agenda", State = "New", Meeting = meeting });
                var parent = NewAgendaItem(agenda, "Parent");
                NewAgendaItem(agenda, "Child").Parent = parent;
                Add(context, new MeetingUser { User = NewUser(context, "Gamma"), Meeting = meeting });
                context.SaveChanges();
                meetingId = meeting.Id;
            }

            int copyId;
            using (var context = new CoCoSEntities())
            {
                // The includes load the settings, the participants and the agenda with its items
                // and their settings before CopyNewInstance runs, so the copy sees the whole
                // graph.
                var source = context.MeetingSet.Include("IndividualSpeechTimeSettings").Include("MeetingUsers").Include("Agenda.AgendaItems.AgendaItemSpeechTimeSettings")
                    .Single(m => m.Id == meetingId);
                var copy = source.CopyNewInstance();
                context.MeetingSet.AddObject(copy);
                context.SaveChanges();
                copyId = copy.Id;
            }

            using (var context = new CoCoSEntities())
            {
                // A new context reads the copy back with each item's Parent. Two items on the
                // copy's agenda and a child whose parent is titled "Parent" show that the
                // hierarchy came along.
                var copy = context.MeetingSet.Include("IndividualSpeechTimeSettings").Include("MeetingUsers").Include("Agenda.AgendaItems.Parent").Single(m => m.Id == copyId);
                Assert.NotEqual(meetingId, copyId);
                Assert.Equal(TimeSpan.FromMinutes(5), copy.IndividualSpeechTimeSettings.SpeechTime);
                Assert.Single(copy.MeetingUsers);
                Assert.Equal("Parent", copy.Agenda.AgendaItems.Single(i => i.Title == "Child").Parent.Title);
                Assert.Equal(2, copy.Agenda.AgendaItems.Count);
            }
        }

        [Fact]
        public void AnAgendaItemWithoutSpeechTimeSettingsIsCopied()
        {
            var item = new AgendaItem { Title = "Item", Description = "", State = "New" };

            // New, empty owners are enough; the item has no speech time settings to copy.
            var copy = item.CopyNewInstance(new Agenda(), new Meeting());

            Assert.Equal("Item", copy.Title);
            // The copy keeps null rather than creating empty settings.
            Assert.Null(copy.AgendaItemSpeechTimeSettings);
        }

        [Fact]
        public void ASeatsCopiedSpeechTimeSettingsKeepTheMicrophoneWarningTurnedOff()
        {
            var settings = new SeatSpeechTimeSettings { MeetingId = 3, SpeechTime = TimeSpan.FromMinutes(2), IsIndicateWarningOnMicrophone = false };

            var copy = settings.CopyThisInstance();

            Assert.Equal(3, copy.MeetingId);
            Assert.False(copy.IsIndicateWarningOnMicrophone);
        }

        [Fact]
        public void ACopiedUnitKeepsItsInitializationOrder()
        {
            // The checks expect the serial number "S1" and the last argument, 4, as the
            // initialization order.
            var unit = Unit.CreateUnit(Guid.NewGuid(), 1, "Family", "Type", "S1", false, "Mic", 2, 4);

            var copy = unit.CopyThisInstance();

            Assert.Equal("S1", copy.SerialNumber);
            Assert.Equal(4, copy.InitializationOrder);
        }

        [Fact]
        public void ASpeechTimerBoundThroughItsChangeInterfaceHearsItsChanges()
        {
            var timer = new AgendaDelegateSpeechTimer();
            var changed = new List<string>();
            ((INotifyPropertyChanged)timer).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            timer.IsRunning = true;

            // Exactly one notification, named IsRunning, is expected for one property change.
            Assert.Equal(new[] { "IsRunning" }, changed);
        }
    }
}
