/*
 * Runs the interpreter application's Caliburn.Micro view models against the room service's
 * IInterpretationService, exposed through WcfHosts. The view models reach that service through the
 * client-side service contract. The constructor seeds the unit with English and French and with
 * one booth whose desk 1 sits on seat 11. The tests then check what the view models make the unit
 * store or send. Booth 1 is built by hand with desk 1 on node 11 to match that seed, and WaitFor
 * polls for up to about five seconds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using CoCon.Interpretation;
using CoCon.InterpreterApplication.Languages;
using CoCon.InterpreterApplication.Messaging;
using CoCon.InterpreterApplication.Monitoring;
using CoCon.InterpreterApplication.Monitoring.Monitoring;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using Xunit;
using Svc = CoCon.Client.Framework.Services;

namespace CoCon.InterpreterApplication.Tests
{
    /// <summary>
    /// The interpreter application's screens against the room service's interpretation service, hosted on net.tcp over
    /// the central unit's stand-in. The room's booths come from the room-configuration service (004, not in the build):
    /// the messaging and monitoring screens get booth 1 as that service describes it. The configuration screen and the
    /// monitoring screen's activation are not tested: they need that service, and the configuration's view model holds
    /// Telerik grids (WPF, not on Mono).
    /// </summary>
    public class InterpreterApplicationTests : IDisposable
    {
        private readonly TestRoomService _room = new TestRoomService(new InterpretationModule());
        private readonly WcfHosts _hosts = new WcfHosts();
        private readonly IEventAggregator _events = new EventAggregator();
        private readonly Svc.Interpretation.IInterpretationService _interpretation;
        /// <summary>
        /// Matches the seeded booth: booth 1, with desk 1 on node 11, the seat the messaging test
        /// expects.
        /// </summary>
        private readonly Svc.RoomConfiguration.RoomConfiguration.Booth _booth = new Svc.RoomConfiguration.RoomConfiguration.Booth
        {
            Number = 1, Desks = new[] { new Svc.RoomConfiguration.RoomConfiguration.Desk { Number = 1, Node = 11 } }
        };

        public InterpreterApplicationTests()
        {
            _room.Unit.Push("interpretation", "language_list", JArray.Parse("[ { name: 'English', iso: 'en' }, { name: 'French', iso: 'fr' } ]"));
            _room.Unit.Push("interpretation", "booths", JArray.Parse("[ { booth_id: 1, desks: [ { desk_id: 1, seat_id: 11 } ] } ]"));
            // Host returns a client of the client-side contract for the room's service, and the
            // view models are given that client.
            _interpretation = _hosts.Host<IInterpretationService, Svc.Interpretation.IInterpretationService>(_room.Resolve<IInterpretationService>());
        }

        public void Dispose()
        {
            _hosts.Dispose();
            _room.Dispose();
        }

        [Fact]
        public void Languages_TheServicesListedWithTheIsoOnes_TheChosenOnesSavedOnLeaving()
        {
            // Activation loads the service's languages and the ISO list. German appears in the ISO
            // list twice, as "de" and "deu", and only the first is chosen.
            var languages = new LanguagesViewModel(_interpretation, _events);
            ((IActivate)languages).Activate();

            Assert.Equal(new[] { "English", "French" }, languages.MyLanguages.Select(l => l.Name));
            var german = languages.IsoLanguages.Where(l => l.IsoName == "German").ToList();
            Assert.Equal(new[] { "de", "deu" }, german.Select(l => l.Iso));
            languages.ChangeIsoLanguagesSelection(german.Take(1).Cast<object>().ToList());
            // Adding the same selection twice must not duplicate it, so the saved list ends en,
            // fr, de.
            languages.AddSelectedLanguages();
            languages.AddSelectedLanguages();
            ((IDeactivate)languages).Deactivate(false);

            // The save happens on Deactivate, so the unit's language list is read only after it.
            var saved = _room.Unit.GetValue("interpretation", "language_list");
            Assert.Equal(new[] { "en", "fr", "de" }, saved.Select(l => (string)l["iso"]));
        }

        [Fact]
        public async Task Messaging_TheTextIsSentToTheSeatsOfTheChosenBooth()
        {
            var messaging = new MessagingViewModel(null, _interpretation, _events);
            // The selected booth's desk is on node 11, which is the only seat expected in
            // send_message.
            messaging.Booths.Add(new TargetBoothViewModel(_booth) { IsSelected = true });
            messaging.Text = "Slower please";
            messaging.AudibleBeep = true;

            messaging.SendMessage();
            await WaitFor(() => _room.Unit.GetValue("messaging", "send_message").HasValues);

            var sent = _room.Unit.GetValue("messaging", "send_message");
            Assert.Equal("Slower please", (string)sent["text"]);
            Assert.True((bool)sent["beep"]);
            Assert.Equal(11, (int)sent["seats"].Single());
        }

        [Fact]
        public void Monitoring_AChannelStatusChangeRefreshesEveryDeskOfTheChannelsBooth()
        {
            // A format string for two desks of booth 1, with doubled braces escaping the JSON's
            // own braces. {0} is the microphone state, filled in below.
            const string states = "[ {{ desk: {{ booth: 1, desk: 1 }}, active_out: 0, out_presets: [ 1 ], active_relay: 0, relay_presets: [ 0 ], mic: '{0}' }},"
                                + "  {{ desk: {{ booth: 1, desk: 2 }}, active_out: 0, out_presets: [ 1 ], active_relay: 0, relay_presets: [ 0 ], mic: '{0}' }} ]";
            _room.Unit.Push("interpretation", "states", JArray.Parse(string.Format(states, "off")));
            var channel = new Svc.Interpretation.LanguageChannel { Order = 1, Language = "English", DisplayText = "English", Booths = new[] { 1 } };
            var config = new Svc.Interpretation.InterpretationConfiguration { Channels = new[] { channel } };
            var monitoring = new MonitoringViewModel(_interpretation, null, _events);
            // The booth view model is built from desk states read while both desks are off.
            monitoring.Booths.Add(new BoothStateViewModel(config, _interpretation.GetDeskStates(), _events));
            monitoring.Channels.Add(new ChannelStateViewModel(channel, channel.Booths, null, null));

            // The unit now reports both desks on, but the booth view model sees this only if the
            // channel event triggers a refresh.
            _room.Unit.Push("interpretation", "states", JArray.Parse(string.Format(states, "on")));
            // Destination channel 1 matches the channel's Order, whose booth list holds booth 1,
            // so every desk of that booth is expected to refresh.
            monitoring.Handle(new Svc.EventPublisher.InteractioChannelStatusChanged { DestinationChannel = 1 });

            Assert.All(monitoring.Booths.Single().Desks, d => Assert.Equal(Svc.Interpretation.DeskMicrophoneState.On, d.MicrophoneState));
        }

        /// <summary>
        /// Polls every 50 ms up to 100 times, about five seconds, and then fails the test if the
        /// condition still does not hold.
        /// </summary>
        private static async Task WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
                await Task.Delay(50);
            Assert.True(condition());
        }
    }
}
