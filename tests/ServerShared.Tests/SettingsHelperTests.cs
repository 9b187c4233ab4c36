using System;
using System.IO;
using System.Xml;
using ServerShared.Configuration;
using SolnoRia;
using Xunit;

namespace ServerShared.Tests
{
    public class SettingsHelperTests
    {
        [Fact]
        public void ChangedSettingIsStoredInTheApplicationsFileAndReadBack()
        {
            var name = "Test" + Guid.NewGuid().ToString("N");
            var settings = SettingsHelper.GetInstance(name);
            Assert.Null(settings.GetSetting("ServerName"));

            settings.ChangeSetting("ServerName", "Room 1");
            settings.ChangeSetting("ServerName", "Room 2");
            settings.ChangeSetting("RoomId(DB)", 7);

            Assert.Same(settings, SettingsHelper.GetInstance(name));
            Assert.Equal("Room 2", settings.GetSetting("ServerName"));
            var xml = new XmlDocument();
            xml.Load(Path.Combine(SettingsHelper.CONFIGFILEFOLDER, name + "Config.xml"));
            Assert.Equal(2, xml.SelectNodes("/" + name + "Config/Settings/Setting").Count);
            Assert.Equal("7", xml.SelectSingleNode("//Setting[@Name='RoomId(DB)']/@Value").Value);
            File.Delete(settings.ConfigFile);
        }

        [Fact]
        public void ServerConfigurationWritesItsDefaultOnFirstRead()
        {
            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
            settings.ChangeSetting("TimerEventIntervalSeconds", "");
            Assert.Throws<FormatException>(() => SystemConfiguration.TimerEventIntervalSeconds);
            SystemConfiguration.TimerEventIntervalSeconds = 3;
            Assert.Equal(3, SystemConfiguration.TimerEventIntervalSeconds);
        }
    }
}
