/*
 * Saves a ClientViewModel's groups and delegates to one XML file under the user's local
 * application data and loads them back into its offline collections. Two writers produce the same
 * layout: a delegatemanagement root holding a groups element and a delegates element. One writer
 * uses the live AllGroups/AllDelegates and the other uses OfflineGroups/OfflineDelegates.
 * RetreiveOfflineDelegates parses that layout with DataContractSerializer, and
 * StoreOfflineDelegatesInViewModel rebuilds the offline collections from the result. The file
 * operations catch and log their own exceptions instead of throwing, so callers see no failure.
 */
using SolnoRia.ClientFramework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using SolnoRia.ClientFramework.Helpers;
using SolnoRia.ClientFramework.Service;
using XMLDelegateListPlugin;

namespace SolnoRia.App.MeetingTool
{
    public class OfflineDelegateManager
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region fields
        private ClientViewModel _ViewModel;
        /// <summary>
        /// Volatile so that a thread passing the unlocked null check in GetInstance sees a fully
        /// constructed instance.
        /// </summary>
        private static volatile OfflineDelegateManager _instance;
        private static object _syncRoot = new Object();
        public static readonly string CONFIGFILEFOLDER = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Televic Conference\CoCon";
        public static readonly string DELEGATEMANAGEMENTFILE = "DelegateManagement_Offline.xml";


        #endregion

        #region Properties

        public ClientViewModel ViewModel
        {
            get { return _ViewModel; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Double-checked locking: only the first call creates the instance, and the viewModel
        /// passed to later calls is ignored. The constructor is public, so separate instances can
        /// still be made directly.
        /// </summary>
        public static OfflineDelegateManager GetInstance(ClientViewModel viewModel)
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                        _instance = new OfflineDelegateManager(viewModel);
                }
            }

            return _instance;
        }

        public OfflineDelegateManager(ClientViewModel viewModel)
        {
            _ViewModel = viewModel;
        }

        public bool IsDelegateDumpPresent()
        {
            try
            {
                if (File.Exists(CONFIGFILEFOLDER + "\\" + DELEGATEMANAGEMENTFILE))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        public void StoreDelegatesOffline()
        {
            try
            {
                // FileMode.Create truncates any existing file, so each call replaces the previous
                // dump completely.
                using (var fs = new FileStream(CONFIGFILEFOLDER + "\\" + DELEGATEMANAGEMENTFILE, FileMode.Create, FileAccess.ReadWrite))
                {
                    using (var tw = new StreamWriter(fs))
                    {
                        tw.WriteLine("<?xml version='1.0' encoding='utf-8' ?>");
                        tw.WriteLine("<delegatemanagement>");

                        tw.WriteLine("<groups>");

                        if (ViewModel.Delegate.AllGroups != null)
                        {
                            // Each group's user entries are swapped for the matching record from
                            // AllDelegates by UserId, so the group is written with the full
                            // delegate data. ToList snapshots are iterated because the loops
                            // modify the collections. If no delegate matches, null is added in
                            // that entry's place.
                            foreach (var group in ViewModel.Delegate.AllGroups.ToList())
                            {
                                if (group.Users != null)
                                {
                                    foreach (var existinguser in group.Users.ToList())
                                    {
                                        var user = ViewModel.Delegate.AllDelegates.FirstOrDefault(y =>  y.UserId == existinguser.UserId);
                                        // Remove followed by Add appends the replacement at the
                                        // end. After the loop, the users appear in the order they
                                        // were processed.
                                        group.Users.Remove(existinguser);
                                        group.Users.Add(user);
                                    }
                                }
                            }
                            tw.WriteWithXmlFormat(ViewModel.Delegate.AllGroups);
                        }

                        tw.WriteLine("</groups>");

                        tw.WriteLine("<delegates>");

                        if (ViewModel.Delegate.AllDelegates != null)
                        {
                            // only store delegates that are not mapped to a group, the mapped ones are stored with their groups
                            tw.WriteWithXmlFormat(ViewModel.Delegate.AllDelegates.Where(x => x.Groups == null || x.Groups.Count() == 0).ToList());
                        }

                        tw.WriteLine("</delegates>");

                        tw.WriteLine("</delegatemanagement>");

                        tw.Flush();
                        tw.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Writes the same file layout as StoreDelegatesOffline, but from the offline collections.
        /// Everything is built in memory first and written as UTF-8 only at the end, so a
        /// serialization failure leaves the existing file untouched.
        /// </summary>
        public void StoreOfflineDelegatesOffline()
        {
            try
            {
                string filePath = CONFIGFILEFOLDER + "\\" + DELEGATEMANAGEMENTFILE;

                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version='1.0' encoding='utf-8' ?>");
                sb.Append("<delegatemanagement>");

                sb.Append("<groups>");
                XmlWriterSettings settings = new XmlWriterSettings();
                
                // Each serializer output is spliced inside a hand-written wrapper element. A
                // second XML declaration there would make the document invalid.
                settings.OmitXmlDeclaration = true;
                

                if (ViewModel.Delegate.OfflineGroups != null)
                {

                    var xmlDataGroup = new DataContractSerializer(typeof(List<Group>));
                    // Closing the XmlWriter flushes the serialized list into sb. This must happen
                    // before the closing tag is appended, or the fragment would land after it.
                    var tw = XmlWriter.Create(sb, settings);

                    xmlDataGroup.WriteObject(tw, ViewModel.Delegate.OfflineGroups.ToList());
                    tw.Close();
                    
                }

                sb.Append("</groups>");

                sb.Append("<delegates>");

                if (ViewModel.Delegate.OfflineDelegates != null)
                {

                    var xmlData = new DataContractSerializer(typeof(List<User>));
                    var tw = XmlWriter.Create(sb, settings);

                    // Only delegates with no groups are written here. Grouped ones reach the file
                    // only through the groups list.
                    xmlData.WriteObject(tw, ViewModel.Delegate.OfflineDelegates.Where(x => x.Groups == null || x.Groups.Count() == 0).ToList());
                    tw.Close();
                    
                }

                sb.Append("</delegates>");

                sb.Append("</delegatemanagement>");

                // FileMode.Create overwrites the file written by either store method.
                var fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                var data = Encoding.UTF8.GetBytes(sb.ToString());
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Reads the file written by either store method. A missing file returns without touching
        /// the view model. Any parse or deserialization error is logged and also leaves the view
        /// model unchanged.
        /// </summary>
        public void RetreiveOfflineDelegates()
        {
            try
            {
                string filePath = CONFIGFILEFOLDER + "\\" + DELEGATEMANAGEMENTFILE;

                if (!File.Exists(filePath))
                {
                    return;
                }

                List<User> delegates;
                List<Group> groups;

                XDocument xmlDoc = new XDocument();
                XElement configElement;
                xmlDoc = XDocument.Load(filePath);

                // The first node inside groups is expected to be the serialized List<Group>. An
                // empty element gives a null node and so null groups. A missing groups element
                // makes configElement null, and the exception ends in the catch below.
                configElement = xmlDoc.Descendants("delegatemanagement").Descendants("groups").FirstOrDefault();
                var groupNode = configElement.FirstNode;

                var xmlGroupData = new DataContractSerializer(typeof(List<Group>));
                if (groupNode != null)
                {
                    var readerGroup = groupNode.CreateReader();
                    groups = (List<Group>)xmlGroupData.ReadObject(readerGroup);

                }
                else
                {
                    groups = null;
                }


                // Same pattern for delegates: an empty delegates element yields null, which the
                // next step treats as no ungrouped users.
                configElement = xmlDoc.Descendants("delegatemanagement").Descendants("delegates").FirstOrDefault();
                var delegateNode = configElement.FirstNode;
                
                var xmlData = new DataContractSerializer(typeof(List<User>));
                if (delegateNode != null)
                {
                    var reader = delegateNode.CreateReader();
                    delegates = (List<User>)xmlData.ReadObject(reader);
                }
                else
                {
                    delegates = null;
                }

                

                StoreOfflineDelegatesInViewModel(groups, delegates);

            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Replaces both offline collections with new ones. Grouped users are added first, then
        /// ungrouped users. A user counts as a duplicate when Id, Name and FirstName all match an
        /// entry already added. Example: groups A {u1,u2} and B {u2,u3} plus ungrouped [u4] give
        /// OfflineDelegates u1,u2,u3,u4 and OfflineGroups A,B.
        /// </summary>
        private void StoreOfflineDelegatesInViewModel(List<Group> groups,List<User> users)
        {
            try
            {
                // first add the mapped delegates to the list
                ViewModel.Delegate.OfflineDelegates = new ObservableCollection<User>();
                ViewModel.Delegate.OfflineGroups = new ObservableCollection<Group>();
                if (groups != null)
                {
                    foreach (var group in groups)
                    {
                        // A group is kept only if it has at least one user. Groups with a null or
                        // empty Users list are dropped entirely.
                        if (group.Users != null && group.Users.Count > 0)
                        {
                            foreach (var user in group.Users)
                            {
                                // Null user entries, which StoreDelegatesOffline can write for
                                // unmatched users, are skipped here.
                                if (user != null && ViewModel.Delegate.OfflineDelegates.Where(x => x.Id == user.Id && x.Name == user.Name && x.FirstName == user.FirstName).Count() <= 0)
                                {
                                    ViewModel.Delegate.OfflineDelegates.Add(user);
                                }
                            }
                            // A group whose Id is already present is not added again. Its users
                            // were still merged above.
                            if (ViewModel.Delegate.OfflineGroups.Where(x => x.Id == group.Id).Count() <= 0)
                            {
                                ViewModel.Delegate.OfflineGroups.Add(group);
                            }

                        }
                    }
                }
                if (users != null)
                {
                    foreach (var user in users)
                    {
                        if (ViewModel.Delegate.OfflineDelegates.Where(x => x.Id == user.Id && x.Name == user.Name && x.FirstName == user.FirstName).Count() <= 0)
                        {
                            ViewModel.Delegate.OfflineDelegates.Add(user);
                            
                        }
                    }
                }

                // actually load images of users in service files.
                foreach (var user in ViewModel.Delegate.OfflineDelegates)
                {
                    // Errors are caught per user so that one bad image or nameplate does not stop
                    // the rest from loading.
                    try
                    {
                        user.LoadImages();
                        user.LoadNameplateBitmaps();
                        
                    }
                    catch (Exception)
                    {
                        // ignored, probably user has no neameplatebitmaps or wrong format delegate.xml
                    }

                }

            }
            catch (Exception ex)
            {
                // On failure, the offline collections keep whatever was added before the
                // exception.
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

    }
}
