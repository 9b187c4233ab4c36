using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using CoCon.AudioRouting;
using CoCon.Discussion;
using CoCon.RoomConfiguration.RoomDefaults;
using CoCon.Tests;
using Xunit;
using Svc = CoCon.Client.Framework.Services;

namespace CoCon.RoomConfiguration.Tests
{
    /// <summary>
    /// The room configuration's defaults screen against the room service's discussion and audio-routing services,
    /// hosted on net.tcp over the central unit's stand-in. Its other screens read the room from the room-configuration
    /// service (004, not in the build), and the standby-screen and nameplate screens hold WPF images (not on Mono).
    /// </summary>
    public class RoomConfigurationTests : IDisposable
    {
        private readonly TestRoomService _room = new TestRoomService(new DiscussionModule(), new AudioRoutingModule());
        private readonly WcfHosts _hosts = new WcfHosts();

        public void Dispose()
        {
            _hosts.Dispose();
            _room.Dispose();
        }

        [Fact]
        public async Task Defaults_TheHeadphoneVolumeAndTheAutoGainReductionSetOnTheUnit()
        {
            var defaults = new DefaultsViewModel(
                _hosts.Host<IDiscussionService, Svc.Discussion.IDiscussionService>(_room.Resolve<IDiscussionService>()), null,
                _hosts.Host<IAudioRoutingService, Svc.AudioRouting.IAudioRoutingService>(_room.Resolve<IAudioRoutingService>()),
                null, null, new EventAggregator(), null);

            // Slider position 9 is -8 dB, sent in tenths of a dB.
            defaults.DefaultHeadphoneVolume = 9;
            defaults.AutoGainReduction = Svc.AudioRouting.AutoGainReduction.High;
            await WaitFor(() => (int)_room.Unit.GetValue("discussion", "def_cs_volume")["gain"] == -80
                                && (string)_room.Unit.GetValue("audio_routing", "auto_gain_reduction") == "high");
        }

        private static async Task WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
                await Task.Delay(50);
            Assert.True(condition());
        }
    }
}
