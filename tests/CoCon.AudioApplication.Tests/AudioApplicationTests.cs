/*
 * Tests the audio application's configurations screen against room-service modules for audio
 * routing and interpretation, reached through WCF hosts. The constructor seeds the unit with two
 * routing configurations, the predefined one current, and one interpretation configuration, and
 * then builds ConfigurationsViewModel on clients of the hosted services. xUnit creates a new
 * instance for every test, so each test starts from this seed, and Dispose closes the hosts and
 * then the room service. The screens load asynchronously, so each expectation is polled with
 * WaitFor.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using CoCon.AudioApplication.Configurations;
using CoCon.AudioRouting;
using CoCon.Interpretation;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using Xunit;
using Svc = CoCon.Client.Framework.Services;

namespace CoCon.AudioApplication.Tests
{
    /// <summary>
    /// The audio application's screens against the room service's audio-routing and interpretation services, hosted
    /// on net.tcp over the central unit's stand-in, which holds a predefined configuration (active) and a user one.
    /// </summary>
    public class AudioApplicationTests : IDisposable
    {
        private readonly TestRoomService _room = new TestRoomService(new AudioRoutingModule(), new InterpretationModule());
        private readonly WcfHosts _hosts = new WcfHosts();
        /// <summary>
        /// One aggregator, shared by the view model and returned by IoC below, so everything
        /// resolved through IoC publishes on the same bus.
        /// </summary>
        private readonly IEventAggregator _events = new EventAggregator();
        private readonly ConfigurationsViewModel _configurations;

        public AudioApplicationTests()
        {
            // Configuration 1 is predefined and holds a language input group; configuration 2,
            // Hall, is a user one with an extra Aux input and a Rec channel, which the routing
            // test edits.
            _room.Unit.Push("audio_routing", "configs", JArray.Parse(@"[
                { id: 1, name: 'Default', predefined: true, inp_grps: [ { name: 'Floor IN', type: 'floor', inputs: [] },
                    { name: 'Lang1 IN', type: 'language', inputs: [ { seat_id: 0, type: 'dante', offset: 0 } ] } ],
                  channels: [ { name: 'Floor', nodes: [ { grp: 'Floor IN', state: 'on', gain: 0 } ], out_grps: [ 'Floor OUT' ] } ],
                  out_grps: [ { name: 'Floor OUT', type: 'floor', outputs: [] } ] },
                { id: 2, name: 'Hall', inp_grps: [ { name: 'Floor IN', type: 'floor', inputs: [] }, { name: 'Aux', type: 'user', inputs: [] } ],
                  channels: [ { name: 'Rec', nodes: [], out_grps: [ 'Rec OUT' ] } ], out_grps: [ { name: 'Rec OUT', type: 'user', outputs: [] } ] } ]"));
            // Makes configuration 1 current; the routing test overrides this with 2 before it
            // activates the screen.
            _room.Unit.Push("audio_routing", "curr_config", 1);
            // The aux levels the configurations screen reads beside the list.
            _room.Unit.Push("audio_routing", "audio_entry_level", JObject.Parse("{ entry: 'auxin1', level: 120 }"));
            // A single interpretation configuration whose channel 1 carries English from booth 1;
            // the Lang1 row's "English IN" name is checked against it.
            _room.Unit.Push("interpretation", "configs", JArray.Parse(@"[ { id: 1, name: 'Default', inter_booth_mode: 'mixed', in_booth_mode: 'mixed',
                channels: [ { order: 1, language: 'English', routing: 'booth', booths: [ 1 ] } ], unit_config: [] } ]"));
            _room.Unit.Push("interpretation", "curr_config", 1);
            // Caliburn.Micro's IoC answers every request with the shared aggregator, whatever the
            // type or key.
            IoC.GetInstance = (type, key) => _events;
            // Each Host call puts a module's service on a WCF endpoint and returns a client for
            // the client-side contract; the third argument is passed as null.
            _configurations = new ConfigurationsViewModel(
                _hosts.Host<IAudioRoutingService, Svc.AudioRouting.IAudioRoutingService>(_room.Resolve<IAudioRoutingService>()),
                _hosts.Host<IInterpretationService, Svc.Interpretation.IInterpretationService>(_room.Resolve<IInterpretationService>()),
                null, _events);
        }

        public void Dispose()
        {
            // The hosts are disposed before the room service their services come from.
            _hosts.Dispose();
            _room.Dispose();
        }

        [Fact]
        public async Task Configurations_ListedWithTheActiveOneOpen_ACreatedOneIsActivatedOnTheUnit()
        {
            ((IActivate)_configurations).Activate();
            // Activation loads asynchronously; the test waits until the opened configuration has
            // its routing view model.
            await WaitFor(() => _configurations.ActiveItem?.RoutingViewModel != null);

            // Listed in the unit's order, with Default, the current configuration, opened.
            Assert.Equal(new[] { "Default", "Hall" }, _configurations.Items.Select(c => c.ConfigurationInfo.Name));
            var routing = _configurations.ActiveItem.RoutingViewModel;
            Assert.Equal(new[] { "Floor IN", "Lang1 IN" }, routing.InputGroups.Select(g => g.InputGroupName));
            // The language channel fed by its booths: its input row is named after the language and hidden.
            Assert.Equal("English IN", routing.InputGroups[1].InputGroupLangName);
            Assert.False(routing.InputGroups[1].IsShown);

            _configurations.CreateConfiguration();
            // Creating adds a third configuration and opens it; IsBusy has to clear before
            // activation is requested.
            await WaitFor(() => _configurations.Items.Count == 3 && _configurations.ActiveItem == _configurations.Items[2] && !_configurations.IsBusy);
            _configurations.ActivateConfiguration();
            await WaitFor(() => _configurations.ActiveItem.ConfigurationInfo.IsActivated && !_configurations.IsBusy);

            // The unit stored the new configuration's id, 3, as curr_config once it was activated.
            Assert.Equal(3, (int)_room.Unit.GetValue("audio_routing", "curr_config"));
            // Only one configuration counts as active, so the former one is no longer marked.
            Assert.False(_configurations.Items[0].ConfigurationInfo.IsActivated);
        }

        [Fact]
        public async Task Routing_ANodeEnabledOnTheActiveConfiguration_IsSetOnTheUnitAndSaved()
        {
            // Pushed before activation, so the screen opens Hall, the editable user configuration.
            _room.Unit.Push("audio_routing", "curr_config", 2);
            ((IActivate)_configurations).Activate();
            await WaitFor(() => _configurations.ActiveItem?.RoutingViewModel != null);
            var routing = _configurations.ActiveItem.RoutingViewModel;
            // The fixed groups first, then the user's, then the "+" row of an editable configuration.
            Assert.Equal(new[] { "Floor IN", "Aux", "+" }, routing.InputGroups.Select(g => g.InputGroupName));
            // The Rec channel's second node: with the rows Floor IN, Aux and "+", index 1 falls on
            // the Aux group.
            routing.SelectedRoutingNode = routing.VerticalChannels[0].RoutingNodes[1];
            Assert.True(routing.CanEnableNode);

            routing.EnableNode();
            // Waits until the selected node shows On.
            await WaitFor(() => routing.SelectedRoutingNode.State == Svc.AudioRouting.AudioRoutingNodeState.On);

            // Reads back the node_state the unit received: its channel, its input group and its
            // state.
            var sent = _room.Unit.GetValue("audio_routing", "node_state");
            Assert.Equal("Rec", (string)sent["system_channel"]);
            Assert.Equal("Aux", (string)sent["node"]["grp"]);
            Assert.Equal("on", (string)sent["node"]["state"]);
            // Enabling a node on the active configuration also saves that configuration, under its
            // own name.
            Assert.Equal("Hall", (string)_room.Unit.GetValue("audio_routing", "save_curr_config")["name"]);
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms intervals, about 5 s, then asserts the condition once
        /// more, so a timeout fails the test instead of hanging it.
        /// </summary>
        private static async Task WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
                await Task.Delay(50);
            Assert.True(condition());
        }
    }
}
