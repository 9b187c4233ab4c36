/*
 * Keeps settings for each installation in an XML file under MainWindow.CONFIGFILEFOLDER, picking
 * the file whose FileLocation element matches the running executable's path. This lets several
 * copies of the application each keep their own settings. FindConfigurationFile must run first: it
 * sets the application name used in every XPath and sets MyConfigFile, creating a fresh file when
 * none matches. ChangeSetting and GetSetting then reload the file on each call, and ChangeSetting
 * saves it back, so no settings are held in memory between calls.
 */
using SolnoRia.App.SignageApplication;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

namespace SignageApplication
{
    public class SignageSettings
    {
        private string _applicationName;
        public string MyConfigFile { get; set; }

        public void FindConfigurationFile(string applicationName)
        {
            _applicationName = applicationName;
            if (!Directory.Exists(MainWindow.CONFIGFILEFOLDER))
            {
                Directory.CreateDirectory(MainWindow.CONFIGFILEFOLDER);
            }
            DirectoryInfo di = new DirectoryInfo(MainWindow.CONFIGFILEFOLDER);
            // With applicationName "Signage" the pattern is "SignageConfig*.xml", and the root
            // element searched below is "SignageConfig".
            FileInfo[] Files = di.GetFiles(applicationName + "Config*.xml");
            string aLocation = Assembly.GetEntryAssembly().Location;
            foreach (FileInfo file in Files)
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(file.FullName);
                // If several files name the same location, the last one enumerated wins, since the
                // loop does not stop on a match.
                if (xml.SelectSingleNode(_applicationName + "Config/FileLocation").InnerText == aLocation)
                {
                    MyConfigFile = file.FullName;
                }
            }
            if (String.IsNullOrEmpty(MyConfigFile))
            {
                CreateNewConfigFile(applicationName);
            }
        }

        private void CreateNewConfigFile(string applicationName)
        {
            XmlDocument xml = new XmlDocument();

            XmlNode rootNode = xml.CreateNode(XmlNodeType.Element, _applicationName + "Config", "");
            XmlNode locationNode = xml.CreateNode(XmlNodeType.Element, "FileLocation", "");
            locationNode.InnerText = Assembly.GetEntryAssembly().Location;
            rootNode.AppendChild(locationNode);
            XmlNode settingsNode = xml.CreateNode(XmlNodeType.Element, "Settings", "");
            rootNode.AppendChild(settingsNode);
            xml.AppendChild(rootNode);
            // A new GUID in the name keeps the file from colliding with other installations' files
            // in the shared folder.
            MyConfigFile = MainWindow.CONFIGFILEFOLDER + "\\" + applicationName + "Config" + Guid.NewGuid().ToString() + ".xml";
            xml.Save(MyConfigFile);
        }

        public void ChangeSetting(string name, string value)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(this.MyConfigFile);
            // True until a matching Setting is updated.
            bool notFound = true;

            // Every Setting with a matching Name is updated, so duplicates all receive the new
            // value.
            foreach (XmlNode node in xml.SelectNodes(_applicationName + "Config/Settings/Setting"))
            {
                if (node.Attributes["Name"].Value == name)
                {
                    node.Attributes["Value"].Value = value;
                    notFound = false;
                }
            }
            if (notFound)
            {
                XmlNode newSetting = xml.CreateNode(XmlNodeType.Element, "Setting", "");
                XmlAttribute nameAtt = xml.CreateAttribute("Name");
                nameAtt.Value = name;
                newSetting.Attributes.Append(nameAtt);
                nameAtt = xml.CreateAttribute("Value");
                nameAtt.Value = value;
                newSetting.Attributes.Append(nameAtt);
                // An unknown name becomes a new Setting element appended under the Settings
                // element.
                xml.SelectSingleNode(_applicationName + "Config/Settings").AppendChild(newSetting);
            }
            xml.Save(this.MyConfigFile);
        }

        public string GetSetting(String name)
        {
            // Any load or parse failure, as well as an absent name, yields null, so callers can't
            // tell a missing setting from an unreadable file. With duplicates, the first match is
            // returned.
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(this.MyConfigFile);
                foreach (XmlNode node in xml.SelectNodes(_applicationName + "Config/Settings/Setting"))
                {
                    if (node.Attributes["Name"].Value == name)
                    {
                        return node.Attributes["Value"].Value;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
