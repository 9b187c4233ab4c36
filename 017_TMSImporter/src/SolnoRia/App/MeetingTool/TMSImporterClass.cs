/*
 * Reads an Access database through the Jet OLE DB provider and turns its groups and delegates
 * tables into client Group and User objects. GetAllGroupsWithUsers opens one connection and loads
 * every groups row. For each group it runs a parameterised delegates query and links each
 * resulting user to that group. A final query collects delegates whose partyId is empty or null.
 * DatabaseFile must be set before the call, and a failure is logged rather than thrown, so the
 * caller gets empty lists.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace SolnoRia.App.MeetingTool
{
    public class TMSImporterClass
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Path to the database file; it is pasted straight into the connection string's Data
        /// Source.
        /// </summary>
        public string DatabaseFile { get; set; }
       
        public TMSImporterClass() 
        {
        }

        /// <summary>
        /// Both out lists are non-null whenever this returns. On success they hold the read data,
        /// and on any exception the outer catch replaces them with empty lists.
        /// </summary>
        public void GetAllGroupsWithUsers(out List<ClientFramework.Service.Group> GroupsWithUsers, out List<ClientFramework.Service.User> UsersWithoutGroup)
        {
            try
            {
                logger.Trace("Getting all data from the database (" + DatabaseFile + ")...");
                List<ClientFramework.Service.Group> groups = new List<ClientFramework.Service.Group>();
                List<ClientFramework.Service.User> users = new List<ClientFramework.Service.User>();

                #region

               // Jet 4.0 is the OLE DB provider for Access .mdb files.
               string connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DatabaseFile;
                string groupQuery = "SELECT * FROM groups";

                DataSet groupSet = new DataSet();

                // Create the database connection.
                OleDbConnection MsAccessConn_groups = null;
                try
                {
                    MsAccessConn_groups = new OleDbConnection(connString);
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Error: Failed to create a database connection.", ex);
                }
                
                try
                {
                    OleDbDataAdapter groupsAdapter = new OleDbDataAdapter(new OleDbCommand(groupQuery, MsAccessConn_groups));
                    MsAccessConn_groups.Open();
                    groupsAdapter.Fill(groupSet, "groups");
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Error: Failed to retrieve the required data from the DataBase.", ex);
                    GroupsWithUsers = new List<ClientFramework.Service.Group>();
                    UsersWithoutGroup = new List<ClientFramework.Service.User>();
                }

                bool usesTitle = false;

                // Tables[0] is the "groups" table filled above; each row becomes one Group.
                foreach (System.Data.DataRow ComGroupRow in groupSet.Tables[0].Rows)
                {
                    ClientFramework.Service.Group group = new ClientFramework.Service.Group
                    {
                        Color = Convert.ToString(ComGroupRow["GrpColor"]).Replace("0x", ""),
                        Name = Convert.ToString(ComGroupRow["GrpName"])
                    };

                    // Left-pads the hex colour to six digits, for example "0xFF00" becomes "FF00"
                    // after the Replace, then "00FF00", and finally "#00FF00" below. Longer values
                    // are left as they are.
                    while (group.Color.Length < 6)
                        group.Color = "0" + group.Color;

                    group.Color = "#" + group.Color;

                    group.Users = new System.Collections.ObjectModel.ObservableCollection<ClientFramework.Service.User>();

                    // Reuses the connection opened above and runs one query per group row. OleDb
                    // binds the ? placeholder by position, so the "@partyId" name is not matched
                    // against the SQL.
                    OleDbCommand delegatesCommand = new OleDbCommand("Select * FROM delegates where partyId=?", MsAccessConn_groups);
                    // The first column of the groups row is taken as the group's key and compared
                    // with delegates.partyId as a string.
                    delegatesCommand.Parameters.AddWithValue("@partyId", Convert.ToString(ComGroupRow[0]));
                    OleDbDataAdapter delegatesAdapter = new OleDbDataAdapter(delegatesCommand);
                    DataSet UsersInGroupSet = new DataSet();

                    delegatesAdapter.Fill(UsersInGroupSet, "delegates");
                    
                    DataTable userTable = UsersInGroupSet.Tables[0];
                    // The title column is optional, so its presence is checked on each result set
                    // before it is read.
                    usesTitle = userTable.Columns.Contains("title");
                    foreach (System.Data.DataRow userRow in userTable.Rows)
                    {
                        ClientFramework.Service.User user = new ClientFramework.Service.User()
                        {
                            Name = userRow["name"].ToString(),
                            FirstName = userRow["firstname"].ToString(),

                            Street = userRow["street"].ToString(),
                            PostCode = userRow["postalcode"].ToString(),
                            City = userRow["city"].ToString(),

                            DateCreated = DateTime.Now,
                            ActiveFrom = DateTime.Now,

                            PinId = string.Empty
                        };
                        if (usesTitle)
                            user.Title = userRow["title"].ToString();
                        else
                            user.Title = "";

                        group.Users.Add(user);
                        // Each grouped user gets a Groups collection holding only this group, so
                        // the group and the user reference each other.
                        user.Groups = new System.Collections.ObjectModel.ObservableCollection<ClientFramework.Service.Group>();
                        user.Groups.Add(group);
                    }

                    groups.Add(group);
                }



                //Now get all the users that do not have a group assigned - aka users with PartyId NULL
                OleDbDataAdapter usersWithoutGroupAdapter = new OleDbDataAdapter(new OleDbCommand("Select * FROM delegates where partyId='' or partyId is Null", MsAccessConn_groups));
                // Delegates with an empty or null partyId become users without a group. Unlike
                // grouped users, their PinId is not set here, and their Groups collection stays
                // empty.
                DataSet UsersWithoutGroupSet = new DataSet();
                usersWithoutGroupAdapter.Fill(UsersWithoutGroupSet, "delegates");
                DataTable noGroupUserTable = UsersWithoutGroupSet.Tables[0];
                usesTitle = noGroupUserTable.Columns.Contains("title");
                foreach (System.Data.DataRow userRow in UsersWithoutGroupSet.Tables[0].Rows)
                {
                    ClientFramework.Service.User user = new ClientFramework.Service.User()
                    {
                        Name = userRow["name"].ToString(),
                        FirstName = userRow["firstname"].ToString(),

                        Street = userRow["street"].ToString(),
                        PostCode = userRow["postalcode"].ToString(),
                        City = userRow["city"].ToString(),

                        DateCreated = DateTime.Now,
                        ActiveFrom = DateTime.Now,
                    };
                    if (usesTitle)
                        user.Title = userRow["title"].ToString();
                    else
                        user.Title = "";

                    user.Groups = new System.Collections.ObjectModel.ObservableCollection<ClientFramework.Service.Group>();
                    users.Add(user);
                }

                MsAccessConn_groups.Close();

                // The out lists are assigned only after every query has finished.
                GroupsWithUsers = groups;
                UsersWithoutGroup = users;

                logger.Trace("Read all data.");
                #endregion

            }
            catch (Exception ex)
            {
                // This catch also handles failures from the per-group and ungrouped queries, which
                // have no catch of their own.
                logger.ErrorException("Error while trying to read the tms database", ex);
                GroupsWithUsers = new List<ClientFramework.Service.Group>();
                UsersWithoutGroup = new List<ClientFramework.Service.User>();
            }
        }
    }
}
