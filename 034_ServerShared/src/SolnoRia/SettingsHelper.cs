using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace SolnoRia
{
    /// <summary>
    /// Settings store of the server and client applications: one XML file per application,
    /// "{name}Config.xml" under CONFIGFILEFOLDER, with root "{name}Config", the entry assembly in
    /// FileLocation and one Setting element (Name, Value) per setting.
    /// </summary>
    public class SettingsHelper
    {
        public const string CONFIGSERVER = "CoCoSServer";
        public const string CONFIGOPERATORSTOOL = "OperatorsTool";
        public const string CONFIGMEETINGMANAGER = "MeetingManager";
        public const string CONFIGSIGNAGE = "Signage";
        public const string CONFIGFUNCTIONALTESTTOOL = "FunctionalTestTool";
        public const string CONFIGROOMCONFIGURATOR = "RoomConfigurator";

        /// <summary>
        /// "True" and "False" match bool.ToString(), so ChangeSetting(REMEMBER_ROOM_SERVER, true)
        /// stores REMEMBER_ROOM_SERVER_TRUE.
        /// </summary>
        public const string REMEMBER_ROOM_SERVER = "RememberRoomServer";
        public const string REMEMBER_ROOM_SERVER_TRUE = "True";
        public const string REMEMBER_ROOM_SERVER_FALSE = "False";
        public const string REMEMBER_ROOM_SERVER_DEFAULT_ROOM = "RememberRoomServerDefaultRoom";
        public const string REMEMBER_ROOM_SERVER_USE_MANUAL_SETTINGS = "RememberRoomServerUseManualSettings";
        public const string REMEMBER_ROOM_SERVER_LOGGED_MANUALLY = "RememberRoomServerLoggedManually";

        /// <summary>
        /// Local application data is per user and does not roam, so each user on each machine keeps
        /// separate settings.
        /// </summary>
        public static readonly string CONFIGFILEFOLDER = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dalvator Conference", "CoCon");

        /// <summary>
        /// Guarded by locking the dictionary itself. Keys compare case-sensitively, so pass the
        /// CONFIG constants to keep one instance, and one lock, per file.
        /// </summary>
        private static readonly Dictionary<string, SettingsHelper> _instances = new Dictionary<string, SettingsHelper>();

        /// <summary>
        /// Serializes reads and writes of this file within this process only.
        /// </summary>
        private readonly object _lock = new object();
        private readonly string _applicationName;

        public string ConfigFile { get; }

        private SettingsHelper(string applicationName)
        {
            _applicationName = applicationName;
            // For "Signage" this is SignageConfig.xml inside CONFIGFILEFOLDER.
            ConfigFile = Path.Combine(CONFIGFILEFOLDER, applicationName + "Config.xml");
        }

        /// <summary>
        /// One instance per application name, so every caller of a file shares its lock.
        /// </summary>
        public static SettingsHelper GetInstance(string applicationName)
        {
            lock (_instances)
            {
                // A null applicationName throws here, before any instance is built.
                if (!_instances.TryGetValue(applicationName, out var instance))
                {
                    instance = new SettingsHelper(applicationName);
                    _instances[applicationName] = instance;
                }
                return instance;
            }
        }

        public static string GetDateTimeForFileName()
        {
            // Hyphens and an underscore stand in for the colons and space a file name cannot hold.
            // Local time, so the text sorts in time order only within one time zone.
            return DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
        }

        /// <summary>
        /// Returns null when the setting or the file is absent.
        /// </summary>
        public string GetSetting(string name)
        {
            lock (_lock)
            {
                // Reading never creates the file or the folder.
                if (!File.Exists(ConfigFile))
                    return null;
                var setting = FindSetting(Load(), name);
                // A Setting without a Value attribute also reads as null.
                return setting?.Attributes["Value"]?.Value;
            }
        }

        /// <summary>
        /// Stores value.ToString() under name, creating the file and the setting when absent.
        /// </summary>
        public void ChangeSetting(string name, object value)
        {
            lock (_lock)
            {
                // Create only builds the document and the folder; the file exists once Save runs.
                var xml = File.Exists(ConfigFile) ? Load() : Create();
                var setting = (XmlElement)FindSetting(xml, name);
                if (setting == null)
                {
                    setting = xml.CreateElement("Setting");
                    setting.SetAttribute("Name", name);
                    // Needs a Settings element under the root. Create always adds one, and a
                    // loaded file must keep it.
                    xml.DocumentElement["Settings"].AppendChild(setting);
                }
                // A null value is stored as "", which GetSetting then returns instead of null.
                setting.SetAttribute("Value", value?.ToString() ?? "");
                // The whole document is written on every change.
                xml.Save(ConfigFile);
            }
        }

        /// <summary>
        /// Removes the setting, where the file holds it.
        /// </summary>
        public void RemoveSetting(string name)
        {
            lock (_lock)
            {
                if (!File.Exists(ConfigFile))
                    return;
                var xml = Load();
                var setting = FindSetting(xml, name);
                if (setting == null)
                    return;
                // Only the first Setting with this name is removed, because FindSetting stops at
                // the first match.
                setting.ParentNode.RemoveChild(setting);
                xml.Save(ConfigFile);
            }
        }

        /// <summary>
        /// The badge card layout: one CardBlockFormat element per field, under Settings.
        /// </summary>
        public List<CardBlockFormat> GetSetting()
        {
            lock (_lock)
            {
                var formats = new List<CardBlockFormat>();
                // No file gives an empty list, not null.
                if (!File.Exists(ConfigFile))
                    return formats;
                // A missing attribute reads as "", and fields come back in file order.
                foreach (XmlElement node in Load().DocumentElement.SelectNodes("Settings/CardBlockFormat"))
                {
                    formats.Add(new CardBlockFormat
                    {
                        PropertyName = node.GetAttribute("PropertyName"),
                        PropertyType = node.GetAttribute("PropertyType"),
                        StartAddr = node.GetAttribute("StartAddr"),
                        EndAddr = node.GetAttribute("EndAddr")
                    });
                }
                return formats;
            }
        }

        /// <summary>
        /// Stores one field of the badge card layout, replacing the field of the same PropertyName.
        /// </summary>
        public void ChangeSetting(CardBlockFormat format)
        {
            lock (_lock)
            {
                var xml = File.Exists(ConfigFile) ? Load() : Create();
                var settings = xml.DocumentElement["Settings"];
                // Every field with this PropertyName is removed, so duplicates collapse into one.
                foreach (XmlElement node in settings.SelectNodes("CardBlockFormat"))
                {
                    // Ordinal, case-sensitive comparison.
                    if (node.GetAttribute("PropertyName") == format.PropertyName)
                        settings.RemoveChild(node);
                }
                var element = xml.CreateElement("CardBlockFormat");
                element.SetAttribute("PropertyName", format.PropertyName);
                element.SetAttribute("PropertyType", format.PropertyType);
                element.SetAttribute("StartAddr", format.StartAddr);
                element.SetAttribute("EndAddr", format.EndAddr);
                // Appended last, so after a change GetSetting() lists this field at the end.
                settings.AppendChild(element);
                xml.Save(ConfigFile);
            }
        }

        private XmlDocument Load()
        {
            var xml = new XmlDocument();
            xml.Load(ConfigFile);
            return xml;
        }

        private XmlDocument Create()
        {
            Directory.CreateDirectory(CONFIGFILEFOLDER);
            var xml = new XmlDocument();
            // The root name is applicationName + "Config", e.g. SignageConfig. A name that is not
            // a valid XML name throws here.
            var root = xml.CreateElement(_applicationName + "Config");
            var location = xml.CreateElement("FileLocation");
            // GetEntryAssembly is null when the process was started from unmanaged code, hence the
            // fallback.
            location.InnerText = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
            root.AppendChild(location);
            root.AppendChild(xml.CreateElement("Settings"));
            xml.AppendChild(root);
            return xml;
        }

        private static XmlNode FindSetting(XmlDocument xml, string name)
        {
            // Only Setting elements directly under the root's Settings element count.
            foreach (XmlNode node in xml.DocumentElement.SelectNodes("Settings/Setting"))
            {
                // A Setting without a Name never matches a non-null name. The first match wins.
                if (node.Attributes["Name"]?.Value == name)
                    return node;
            }
            return null;
        }
    }
}
