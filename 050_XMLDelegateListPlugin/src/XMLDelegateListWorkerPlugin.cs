/*
 * Saves and loads groups and ungrouped delegates as one XML file, exported through MEF as a
 * delegate-list plugin. Saving empties each user's authority and lecturer agenda collections, then
 * hand-writes a wrapper with groups and delegates sections, each holding one
 * DataContractSerializer fragment. Loading deserializes those sections, turns missing ones into
 * empty lists, moves users of unnamed groups into the delegates list, and resets per-user
 * authority and nameplate data.
 */
using SolnoRia.ClientFramework.Service;
using Authority = SolnoRia.DataAccess.Authority;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace XMLDelegateListPlugin
{
    [Export("ImportExportDelegateListPlugin", typeof(ClientPluginShared.IDelegateListPlugin))]
    public class XMLDelegateListWorkerPlugin : ClientPluginShared.IDelegateListPlugin
    {
        public string Type { get => "XML-file"; }
        public string FileExtension { get => "*.xml"; }

        public void SaveDelegateList(List<Group> groups,List<User> delegates, string filename)
        {
            foreach (var group in groups)
            {
                foreach (var user in group.Users)
                {
                    // Emptied before serialization so authority relations and agenda items are not
                    // written to the file; this changes the caller's objects in place.
                    user.AuthorityGivens = new ObservableCollection<Authority>();
                    user.AuthorityReceives = new ObservableCollection<Authority>();
                    user.LecturerAgendaItems = new ObservableCollection<LecturerAgendaItem>();
                }
            }
            foreach (var user in delegates)
            {
                user.AuthorityGivens = new ObservableCollection<Authority>();
                user.AuthorityReceives = new ObservableCollection<Authority>();
                user.LecturerAgendaItems = new ObservableCollection<LecturerAgendaItem>();
            }
            using (var fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    // The declaration is written here by hand because WriteWithXmlFormat omits its
                    // own, so the two fragments do not add extra declarations inside the document.
                    sw.WriteLine("<?xml version='1.0' encoding='utf-8' ?>");
                    sw.WriteLine("<delegatemanagement>");
                    sw.WriteLine("<groups>");
                    sw.WriteWithXmlFormat(groups);
                    sw.WriteLine("</groups>");
                    sw.WriteLine("<delegates>");
                    sw.WriteWithXmlFormat(delegates);
                    sw.WriteLine("</delegates>");
                    sw.WriteLine("</delegatemanagement>");
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        public void LoadDelegateList(string filename, out List<Group> groups, out List<User> delegates)
        {
            XDocument xdocument = XDocument.Load(filename);
            var serializer = new DataContractSerializer(typeof(List<Group>));
            // FirstNode of the groups element is the serialized list root that SaveDelegateList
            // wrote; a missing section or an empty groups element gives null.
            var node = xdocument.Descendants("delegatemanagement").Descendants("groups").FirstOrDefault()?.FirstNode;
            if (node != null)
            {
                var xmlreader = node.CreateReader();
                groups = (List<Group>)serializer.ReadObject(xmlreader);
            }
            else
            {
                groups = null;
            }
            node = xdocument.Descendants("delegatemanagement").Descendants("delegates").FirstOrDefault()?.FirstNode;
            serializer = new DataContractSerializer(typeof(List<User>));
            if (node != null)
            {
                var xmlreader = node.CreateReader();
                delegates = (List<User>)serializer.ReadObject(xmlreader);
            }
            else
            {
                delegates = null;
            }
            // Missing sections become empty lists, so the loops below never see null.
            if (groups == null)
            {
                groups = new List<Group>();
            }
            if (delegates == null)
            {
                delegates = new List<User>();
            }

            // Iterates over a copy because groups can be removed inside the loop.
            foreach (var group in groups.ToList())
            {
                // A group with a blank name is dropped and its users become ungrouped delegates;
                // they are still reset here and again in the delegates loop below.
                if (string.IsNullOrWhiteSpace(group.Name))
                {
                    groups.Remove(group);
                    delegates.AddRange(group.Users);
                }

                foreach (var user in group.Users)
                {
                    user.AuthorityGivens = new ObservableCollection<Authority>();
                    user.AuthorityReceives = new ObservableCollection<Authority>();
                    // Nameplate bitmaps read from the file are discarded; the ?. skips users whose
                    // collection is null.
                    user.NameplateBitmaps?.Clear();
                    if (user.AuthorityBadgeNumber == null)
                        user.AuthorityBadgeNumber = string.Empty; 
                }
                // Colors shorter than eight characters get an FF alpha inserted after the first
                // character, e.g. "#102030" (7 chars) becomes "#FF102030".
                if (group.Color.Length<8)
                {
                    group.Color = group.Color.Insert(1, "FF");
                }
            }
            if (delegates != null)
            {
                // Resets the same per-user data as for grouped users, which also covers users
                // moved here from unnamed groups.
                foreach (var user in delegates)
                {
                    user.AuthorityGivens = new ObservableCollection<Authority>();
                    user.AuthorityReceives = new ObservableCollection<Authority>();
                    user.NameplateBitmaps?.Clear();
                    if (user.AuthorityBadgeNumber == null)
                        user.AuthorityBadgeNumber = string.Empty;
                }
            }
        }

    }
}
