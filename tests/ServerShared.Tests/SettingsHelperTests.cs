/*
 * Tests SettingsHelper, a per-name instance that keeps Setting elements with Name and Value
 * attributes in an XML file named after it. It also tests how CoconLoggingConfiguration reads the
 * server logging level from the CONFIGSERVER instance.
 */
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
            // A unique name means no file exists for it yet, so the first read returns null.
            var name = "Test" + Guid.NewGuid().ToString("N");
            var settings = SettingsHelper.GetInstance(name);
            Assert.Null(settings.GetSetting("ServerName"));

            settings.ChangeSetting("ServerName", "Room 1");
            // Changing an existing setting replaces its value, so the file ends up with two
            // Setting elements, not three.
            settings.ChangeSetting("ServerName", "Room 2");
            // A non-string value is stored as text, here "7".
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
        public void LoggingLevelIsWrittenWithItsDefaultOnFirstReadAndUnreadableTextFallsBack()
        {
            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
            // The real server configuration is kept so it can be restored in finally.
            var saved = File.Exists(settings.ConfigFile) ? File.ReadAllText(settings.ConfigFile) : null;
            try
            {
                // Writing an empty value makes sure the node exists; it is then removed directly
                // from the XML, so the first read meets no entry at all.
                settings.ChangeSetting("ServerLoggingLevel", "");
                var xml = new XmlDocument();
                xml.Load(settings.ConfigFile);
                var node = xml.SelectSingleNode("//Setting[@Name='ServerLoggingLevel']");
                node.ParentNode.RemoveChild(node);
                xml.Save(settings.ConfigFile);

                // With no entry, the level reads as Standard, and "Standard" is then written back
                // to the file.
                Assert.Equal(ServerLoggingLevel.Standard, CoconLoggingConfiguration.CurrentServerLoggingLevel);
                Assert.Equal("Standard", settings.GetSetting("ServerLoggingLevel"));

                // "reduced" is parsed without regard to case.
                settings.ChangeSetting("ServerLoggingLevel", "reduced");
                Assert.Equal(ServerLoggingLevel.Reduced, CoconLoggingConfiguration.CurrentServerLoggingLevel);
                // Unparseable text makes the level fall back to Standard, while the stored text
                // stays "loud".
                settings.ChangeSetting("ServerLoggingLevel", "loud");
                Assert.Equal(ServerLoggingLevel.Standard, CoconLoggingConfiguration.CurrentServerLoggingLevel);
                Assert.Equal("loud", settings.GetSetting("ServerLoggingLevel"));
            }
            finally
            {
                // If no file existed before the test, the one it created is removed.
                if (saved == null) File.Delete(settings.ConfigFile);
                else File.WriteAllText(settings.ConfigFile, saved);
            }
        }
    }
}
