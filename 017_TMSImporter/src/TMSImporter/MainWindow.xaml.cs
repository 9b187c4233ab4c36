/*
 * A window that never needs user input. It takes the last command-line argument as the database
 * path and reads it with TMSImporterClass. The resulting groups and ungrouped users are wrapped in
 * a UserExportContainer and written with DataContractSerializer to tempUserExport.xml in the
 * configured folder. Whether this succeeds or fails, the window then closes itself.
 */
using SolnoRia.App.MeetingTool;
using SolnoRia.ClientFramework.Service;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace TMSImporter
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        public MainWindow()
        {
            InitializeComponent();
            this.Hide();
            // GetCommandLineArgs includes the program path as its first element, so with no
            // arguments Last() returns the executable path instead of a database.
            string attachedDatabase = Environment.GetCommandLineArgs().Last();
            try
            {
                logger.Trace("Argument that we will try to import: " + attachedDatabase);
                SolnoRia.App.MeetingTool.TMSImporterClass tmsImporterClass = new SolnoRia.App.MeetingTool.TMSImporterClass();

                tmsImporterClass.DatabaseFile = attachedDatabase;
                // These empty lists are only placeholders; the out call replaces both.
                List<Group> groups = new List<Group>();
                List<User> users = new List<User>();
                tmsImporterClass.GetAllGroupsWithUsers(out groups, out users);

                UserExportContainer UserExportContainer = new UserExportContainer();
                UserExportContainer.Groups = groups;
                UserExportContainer.Users = users;

                // An import error still reaches this point, because the importer returns empty
                // lists and an empty file is written.
                logger.Trace("Serializing the data (" + UserExportContainer.Groups.Count + " groups with users, " + UserExportContainer.Users.Count  +" users without group) to an xml-file...");
                DataContractSerializer ser = new DataContractSerializer(typeof(UserExportContainer));
                // FileMode.Create overwrites any earlier export at the same path.
                FileStream writer = new FileStream(SolnoRia.SettingsHelper.CONFIGFILEFOLDER + @"\tempUserExport.xml", FileMode.Create);
                ser.WriteObject(writer, UserExportContainer);
                writer.Flush();
                writer.Close();
                writer.Dispose();
                logger.Trace("Serialization worked, closing down...");
                // Only reached on success. On an exception the catch below logs and then
                // closes the window.
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorException("Error while trying to convert tms delegates", ex);
                this.Close();
            }
        }
    }
}
