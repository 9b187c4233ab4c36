/*
 * Handles meeting badges read by RFID: it logs badge actions per user and meeting, reads those
 * logs back, allocates badge numbers, and turns raw card bytes into User records. The constructor
 * calls CheckRfidCardFormat, which fills RfidCardType, DataBlock and RfidCardFileFormat from the
 * server settings, and ParseBadgeCardData depends on that format list. CheckBadgeInformation is
 * the entry point for a scanned badge: when no named user exists for it, the card bytes are parsed
 * and the user is added through the DelegateManager, with a matching or new group. The card reader
 * is driven through Dealer.NotifyToSystem, using the current type and data block list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SolnoRia;
using SolnoRia.DataAccess;
using CodeProject.Data.Entity;




namespace SolnoRia.Processor
{
    public class BadgeManagement
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared hub this class relies on for the active meeting id, the DelegateManager and both
        /// notification channels.
        /// </summary>
        public DataDealer Dealer;
        public RFIDCardType RfidCardType { get; set; }
        public List<CardBlockFormat> RfidCardFileFormat { get; set; }
        /// <summary>
        /// Combined application and file ids handed to the card reader when it is enabled;
        /// CheckRfidCardFormat appends to it and nothing here clears it.
        /// </summary>
        public List<int> DataBlock { get; set; }

        public BadgeManagement(DataDealer dataDealer)
        {
            Dealer = dataDealer;
            // Must exist before CheckRfidCardFormat runs, because that method adds to this list.
            DataBlock = new List<int>();
            CheckRfidCardFormat();
        }

        /// <summary>
        /// Stamps the action with local time and the meeting active at call time; any failure is
        /// logged and swallowed, so callers never see an exception.
        /// </summary>
        public void SaveUserBadgeBehavior(BadgeAction action, int delegateId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var ubb = new UserBadgeBehavior
                              {
                                  Action = action.ToString(),
                                  UserId = delegateId,
                                  TimeStamp = DateTime.Now,                                  
                                  MeetingId = Dealer.Data.ActiveMeetingId
                              };
                    context.UserBadgeBehaviorSet.AddObject(ubb);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        public List<UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId)
        {
            List<UserBadgeBehavior> behavior;
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // With lazy loading off, the User navigation is only available because Include
                    // loads it before the context is disposed.
                    context.ContextOptions.LazyLoadingEnabled = false;
                    behavior = context.UserBadgeBehaviorSet.Include("User").Where(o => o.MeetingId == meetingId).ToList();                    
                }
            }
            catch (Exception ex)
            {
                var errorMesg = string.Format("GetUserBadgeBehaviors Failed for Meeting, id ={0}",
                                              meetingId);
                logger.Error(ex, errorMesg);
                // On failure the caller gets an empty list rather than an exception, so an empty
                // result can also mean a database error.
                behavior = new List<UserBadgeBehavior>();
            }
            return behavior;
        }

        /// <summary>
        /// Allocates the next badge number from the single options row: a null maximum starts at 1,
        /// otherwise it is incremented, e.g. 41 becomes 42. Nothing changes if no options row
        /// exists, and SingleOrDefault throws if there is more than one row.
        /// </summary>
        public void GenerateBadgeInformation(int badgeReaderNumber)
        {
            using (var context = new CoCoSEntities())
            {
                context.ContextOptions.LazyLoadingEnabled = false;
                var dbOptions = context.DatabaseOptionsSet.SingleOrDefault();
                if (dbOptions != null)
                {
                    int badgeNumber;
                    if (dbOptions.MaxBadgeNumber == null)
                    {
                        badgeNumber = 1;
                    }
                    else
                    {
                        badgeNumber = dbOptions.MaxBadgeNumber.Value + 1;
                    }
                    dbOptions.MaxBadgeNumber = badgeNumber;
                    // The new maximum is saved before any badge data is built, so a number is
                    // consumed even if later work fails.
                    context.SaveChangesWithRetry(3);
                    var badgeInformation = new BadgeInformation();
                    badgeInformation.BadgeNumber = badgeNumber.ToString() ;
                    badgeInformation.VotingRight = 1; //standard voting right for generated badge
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the client notifier does not implement IBadgeEvents.
        /// </summary>
        public void ChangeSinageBadgeIndication(bool indication)
        {
            ((IBadgeEvents)Dealer.NotifyToClients).SinageBadgeIndicationChanged(indication);
        }

        /// <summary>
        /// Runs the import only for an unknown badge or one whose user has a blank Name+FirstName;
        /// the whitespace check also covers the empty case. Every exception, including those from
        /// parsing, is logged with the badge id and swallowed.
        /// </summary>
        public void CheckBadgeInformation(string badgeId, List<byte> dblock)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var checkDelegateExist = Dealer.DelegateManager.FetchUser(badgeId);
                    if (checkDelegateExist == null ||
                        string.IsNullOrEmpty(checkDelegateExist.Name +
                                         checkDelegateExist.FirstName) ||
                        string.IsNullOrWhiteSpace(checkDelegateExist.Name +
                                         checkDelegateExist.FirstName))
                    {
                        // A null result means no format list is loaded or the card has no name,
                        // and then nothing is registered.
                        var user = ParseBadgeCardData(badgeId, dblock);
                        Group group = null;
                        if(user == null) return;
                        if (user.Groups.Count > 0)
                        {
                            var newGroup = user.Groups.FirstOrDefault();
                            if (newGroup != null)
                            {
                                // Groups are matched by exact name; a new group is created with an
                                // empty color.
                                var checkExistingGroup =
                                    context.GroupSet.FirstOrDefault(x => x.Name == newGroup.Name);
                                if (checkExistingGroup == null)
                                {
                                    group = new Group() { Name = newGroup.Name, Color = string.Empty };
                                    Dealer.DelegateManager.AddGroup(group);
                                }
                                else
                                {
                                    group = checkExistingGroup;
                                }
                            }
                        }
                        // The delegate is added before linking, and only the first parsed group is
                        // linked.
                        Dealer.DelegateManager.AddDelegate(user);
                        // Add user to group
                        if (group != null)
                        {                                       
                            Dealer.DelegateManager.AddUsersToGroup(new List<User>() { user }, group.Id);                                                  
                        }                                                     
                    }
                }
            }
            catch (Exception ex)
            {
                var errorMesg = string.Format("CheckBadgeInformation Failed, Badge Number = {0}",
                                              badgeId);
                logger.Error(ex, errorMesg);
            }
        }

        /// <summary>
        /// Each format entry holds 1-based, inclusive byte addresses. Entries with non-numeric
        /// addresses, or an end past the data, are skipped. For example, with 100 bytes the default
        /// Group field (91 to 120) is ignored, while Name 31 to 60 reads GetRange(30, 30). A start
        /// below 1, or a start after the end, makes GetRange throw out of this method.
        /// </summary>
        public User ParseBadgeCardData(string badgeId, List<byte> dBlock)
        {
            var user = (User) null;
            if (RfidCardFileFormat != null && RfidCardFileFormat.Count > 0)
            {
                user = new User() { BadgeNumber = badgeId };
                var blockData = dBlock.Select(Convert.ToByte).ToList();
                var blockDataLength = blockData.Count;
                foreach (var cardBlockFormat in RfidCardFileFormat)
                {
                    var startAddr = 0;
                    var endAddr = 0;
                    if (int.TryParse(cardBlockFormat.StartAddr, out startAddr) &&
                        int.TryParse(cardBlockFormat.EndAddr, out endAddr) &&
                        blockDataLength >= endAddr)
                    {
                        var rangeLength = endAddr - startAddr + 1;
                        if (cardBlockFormat.PropertyName == "Group")
                        {
                            // The Group field fills the Groups collection with a single group,
                            // decoded the same way as strings: default system encoding, NUL
                            // characters removed, trimmed.
                            var group = Encoding.Default.GetString(blockData.GetRange(startAddr - 1, rangeLength).ToArray()).Replace("\0", "");
                            user.Groups =
                                new System.Data.Objects.DataClasses.EntityCollection<Group>()
                                    { new Group() { Name = group.Trim(), Color = string.Empty } };
                        }
                        if (cardBlockFormat.PropertyType == "string")
                        {
                            var strValue = Encoding.Default.GetString(blockData.GetRange(startAddr - 1, rangeLength).ToArray()).Replace("\0", "");
                            try
                            {
                                // Assigns the value to the User property named by the entry. Any
                                // reflection failure, such as no such property or a non-string
                                // type, is silently ignored.
                                typeof(User).GetProperty(cardBlockFormat.PropertyName).SetValue(user, strValue.Trim(), null);
                            }
                            catch (Exception)
                            {
                                
                            }
                        }  
                    }                    
                }
                // Null string properties become empty strings, which keeps the Name check below
                // from throwing.
                foreach (var property in user.GetType().GetProperties())
                {
                    if (property.PropertyType == typeof (string) && property.GetValue(user, null) == null)
                    {
                        property.SetValue(user, "", null);
                    }
                }
                if (user.Name.Equals(string.Empty))
                    return null;
                
            }
            return user;
        }

        /// <summary>
        /// Reads the card type and the application and file ids from the server settings.
        /// </summary>
        public void CheckRfidCardFormat()
        {
            var strCardType = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("NBadgeCardType");                                
            var strDataBlockAID = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("DataBlockAID");
            var strDataBlockFID = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("DataBlockFID");
            // With no card type configured, the default layout is written to settings and the type
            // becomes 0. The format list is not loaded on this path, so parsing yields no users
            // until a later call loads it.
            if (strCardType == null)
            {
                CheckDefaultDesFireFormat();
                RfidCardType = 0;
                return;
            }
            var cardType = 0;
            var fileNumber = 0;
            var applicationId = 0;
            // DESFire is chosen only for card type 1 with all three values numeric. The block id
            // packs the application id above an 8-bit file id, e.g. AID 16 and FID 2 give (16 <<
            // 8) + 2 = 4098.
            if (int.TryParse(strCardType, out cardType) && int.TryParse(strDataBlockFID, out fileNumber) &&
                int.TryParse(strDataBlockAID, out applicationId) && cardType == 1)
            {
                RfidCardType = RFIDCardType.DESFire;
                var dBlock = (applicationId << 8) + fileNumber;
                DataBlock.Add(dBlock);
                // The parameterless GetSetting overload supplies the card block format list.
                RfidCardFileFormat = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting();
            }
            else
            {
                // Any other or unparsable setting leaves DataBlock and the format list untouched.
                RfidCardType = 0;
            }
        }

        /// <summary>
        /// Writes four consecutive 30-byte string fields (Title, Name, FirstName, Group, covering
        /// bytes 1 to 120) along with card type "0". Because that type is not 1, a later
        /// CheckRfidCardFormat still takes the non-DESFire branch.
        /// </summary>
        public void CheckDefaultDesFireFormat()
        {
            var listBlockFormat = new List<CardBlockFormat>();
            listBlockFormat.Add(new CardBlockFormat()
                                    {
                                        PropertyName = "Title",
                                        PropertyType = "string",
                                        StartAddr = "1",
                                        EndAddr = "30"
                                    });
            listBlockFormat.Add(new CardBlockFormat()
                                {
                                    PropertyName = "Name",
                                    PropertyType = "string",
                                    StartAddr = "31",
                                    EndAddr = "60"
                                });
            listBlockFormat.Add(new CardBlockFormat()
                                {
                                    PropertyName = "FirstName",
                                    PropertyType = "string",
                                    StartAddr = "61",
                                    EndAddr = "90"
                                });
            listBlockFormat.Add(new CardBlockFormat()
                                {
                                    PropertyName = "Group",
                                    PropertyType = "string",
                                    StartAddr = "91",
                                    EndAddr = "120"
                                });          
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("NBadgeCardType", "0");
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("DataBlockAID", "10066329");
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("DataBlockFID", "0");            
            foreach (var formatSetting in listBlockFormat)
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting(formatSetting);
            }
        }

        private void EnableCardReader()
        {
            ((ISetMultiCosControl)Dealer.NotifyToSystem).EnableCardReader(RfidCardType, DataBlock);
        }

        private void DisableCardReader()
        {
            ((ISetMultiCosControl)Dealer.NotifyToSystem).DisableCardReader();
        }

        /// <summary>
        /// Disabling first makes the reader restart with whatever RfidCardType and DataBlock hold
        /// now, so call this after the format settings change.
        /// </summary>
        public void ResetCardReader()
        {
            DisableCardReader();
            EnableCardReader();
        }
    }
}
