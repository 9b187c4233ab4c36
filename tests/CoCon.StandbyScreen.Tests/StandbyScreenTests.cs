/*
 * Sets each standby-screen setting through the service resolved from a room service that holds
 * only the standby-screen module. It then reads all of them back in one GetStandbyScreenSettings
 * call and checks how each one was mapped.
 */
using System.Threading.Tasks;
using CoCon.StandbyScreen.Data;
using CoCon.Tests;
using Xunit;

namespace CoCon.StandbyScreen.Tests
{
    /// <summary>
    /// The WCF service as the container gives it to its host, against the ERS stand-in.
    /// </summary>
    public class StandbyScreenTests
    {
        [Fact]
        public async Task SettingsSetThroughTheService_AreReadBackFromTheUnit()
        {
            using (var host = new TestRoomService(new StandbyScreenModule()))
            {
                var service = host.Resolve<IStandbyScreenService>();
                // Each setter takes its own settings object; only the combined read at the end is
                // awaited.
                service.SetStandbyScreenColors(new StandbyScreenColors { Text = "#ffffff", Background = "#000000" });
                service.SetStandbyScreenVideo(new StandbyScreenVideo { Enable = true, Stream_id = 2 });
                service.SetStandbyScreenDataTime(new StandbyScreenDateTime { Time = true });
                service.SetStandbyScreenLogo(new StandbyScreenLogoData
                {
                    Type = LogoTypes.unibox, Logo = "iVBOR", Scale = true, HAlign = HorizontalAlignment.right, VAlign = VerticalAlignment.bottom
                });
                service.SetStandbyScreenShowDuringMeeting(new StandbyScreenShowDuringMeeting { Enable = true });

                var settings = await service.GetStandbyScreenSettings();

                Assert.Equal("#000000", settings.Colors.Background);
                Assert.Equal(2, settings.Video.Stream_id);
                Assert.True(settings.Dattim.Time);
                // Date was never set, so it reads back as false.
                Assert.False(settings.Dattim.Date);
                // The logo given with type unibox lands under Logos.Unibox, with VAlign read back
                // as V_Align.
                Assert.Equal("iVBOR", settings.Logos.Unibox.Data);
                Assert.Equal(VerticalAlignment.bottom, settings.Logos.Unibox.V_Align);
                // Only the unibox logo was set, so the other logo slot stays null.
                Assert.Null(settings.Logos.Confidea);
                Assert.True(settings.Show_During_Meeting.Enable);
            }
        }
    }
}
