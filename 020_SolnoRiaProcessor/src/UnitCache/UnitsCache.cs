/*
 * Keeps one process-wide set of in-memory unit collections, grouped by kind, and answers questions
 * about microphone states from them. Init fills the collections from a list of Unit records after
 * DeInit has swapped in fresh empty bags; every query property and lookup then runs LINQ over
 * whatever bags are current at the time of the call. All callers share the single object returned
 * by Instance, and the bags are replaced rather than cleared, so a reference taken before Init
 * keeps the old contents.
 */
using SolnoRia.DataAccess;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using NLog;

namespace SolnoRia.Processor.UnitCache
{
    public class UnitsCache
    {
        /// <summary>
        /// Lock object used only while the singleton is first created.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Volatile, so a thread reading this outside the lock sees a fully published instance.
        /// </summary>
        private static volatile UnitsCache instanceEvvotorUnitsCache;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The private constructor leaves Instance as the only way to get an object. The two video
        /// bags are not created here: they stay null until DeInit or Init runs, and their lookups
        /// return null until then.
        /// </summary>
        private UnitsCache()
        {
            AllMicUnits = new ConcurrentBag<BaseVoiceUnit>();

            AllBadgeIds = new List<int>();

            AllIDeskUnits = new ConcurrentBag<IDeskUnit>();

            AllIBooths = new ConcurrentBag<IBooth>();

            AllChannelSelectors = new ConcurrentBag<ChannelSelectorUnit>();
        }

        /// <summary>
        /// Double-checked creation. The outer test skips the lock once the instance exists; the
        /// inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static UnitsCache Instance
        {
            get
            {
                if (instanceEvvotorUnitsCache == null)
                {
                    lock (syncRoot)
                    {
                        if (instanceEvvotorUnitsCache == null)
                            instanceEvvotorUnitsCache = new UnitsCache();
                    }
                }

                return instanceEvvotorUnitsCache;
            }
        }

        /// <summary>
        /// The setters are public and DeInit assigns new bags, so code that kept a reference to an
        /// earlier bag does not see later changes.
        /// </summary>
        public ConcurrentBag<BaseVoiceUnit> AllMicUnits { get; set; }
        public ConcurrentBag<IDeskUnit> AllIDeskUnits { get; set; }
        public ConcurrentBag<IBooth> AllIBooths { get; set; }
        public ConcurrentBag<ChannelSelectorUnit> AllChannelSelectors { get; set; }
        public ConcurrentBag<VideoInBoxUnit> AllVideoInBoxUnit { get; set; }
        public ConcurrentBag<VideoOutBoxUnit> AllVideoOutBoxUnit { get; set; }

        /// <summary>
        /// A plain List, not a concurrent collection. DeInit does not reset it, so each Init call
        /// adds its badge ids to those already here.
        /// </summary>
        public List<int> AllBadgeIds
        {
            get;
            set;
        }


        // 通話中主席的數量
        public int SpeakChairmanNumber
        {
            get
            {
                // A chairman is a unit with Chairman priority. Only On counts here, not
                // DuplexRequest.
                return (from y in AllMicUnits where y.MicState == MicrophoneState.On && y.Priority == MicrophonePriorityLevel.Chairman select y).Count();
            }
        }

        // 最早通話中主席
        public BaseVoiceUnit FirstSpeakChairman
        {
            // Oldest On chairman by StateDateTime, or null when no chairman is On.
            get
            {
                return (from y in AllMicUnits where y.MicState == MicrophoneState.On && y.Priority == MicrophonePriorityLevel.Chairman orderby y.StateDateTime select y).FirstOrDefault();
            }
        }

        // 通話中並且不是主席的數量
        public int SpeakDelegateNumber
        {
            get
            {
                // On and DuplexRequest both count. For example, two On delegates, one
                // DuplexRequest delegate and one On chairman give 3, while FirstSpeakDelegate only
                // looks at the two On delegates.
                return (from y in AllMicUnits where (y.MicState == MicrophoneState.On || y.MicState == MicrophoneState.DuplexRequest) && y.Priority != MicrophonePriorityLevel.Chairman select y).Count();
            }
        }

        // 最早通話中非主席
        public BaseVoiceUnit FirstSpeakDelegate
        {
            get
            {
                // Only plain On units are considered here. Ties on StateDateTime have no
                // defined order because the bag is unordered.
                return (from y in AllMicUnits where y.MicState == MicrophoneState.On && y.Priority != MicrophonePriorityLevel.Chairman orderby y.StateDateTime select y).FirstOrDefault();
            }
        }

        // 排隊（非主席）
        public int RequestDelegateNumber
        {
            get
            {
                // Queued means Request or DuplexWait. Chairmen are never counted.
                return (from x in AllMicUnits where (x.MicState == MicrophoneState.Request || x.MicState == MicrophoneState.DuplexWait) && (x.Priority != MicrophonePriorityLevel.Chairman) select x).Count();
            }
        }

        // 排隊（非主席）
        public BaseVoiceUnit FirstRequestDelegate
        {
            get
            {
                // Uses the same filter as RequestDelegateNumber, so this is null exactly when that
                // count is 0.
                return (from y in AllMicUnits where (y.MicState == MicrophoneState.Request || y.MicState == MicrophoneState.DuplexWait) && (y.Priority != MicrophonePriorityLevel.Chairman) orderby y.StateDateTime select y).FirstOrDefault();
            }
        }
        // 回答
        public BaseVoiceUnit FirstReplyDelegate
        {
            get
            {
                // Gives the oldest non-chairman in ReplyRequest, or null if there is none.
                return (from y in AllMicUnits where y.MicState == MicrophoneState.ReplyRequest && y.Priority != MicrophonePriorityLevel.Chairman orderby y.StateDateTime select y).FirstOrDefault();
            }
        }

        public ICollection<BaseVoiceUnit> AllActiveMicUnits
        {
            get
            {
                // Chairmen are included, ordered oldest first. A new list is built on each read,
                // so callers may change it without touching the cache.
                return (from y in AllMicUnits where y.MicState == MicrophoneState.On || y.MicState == MicrophoneState.DuplexRequest orderby y.StateDateTime select y).ToList();
            }
        }

        /// <summary>
        /// Matches a mic unit's Id against the record's SystemUnitId. Only AllMicUnits is searched,
        /// so a record that produced no mic unit is never treated as existing.
        /// </summary>
        private bool CheckVoiceUnitExisted(Unit voiceUnit)
        {
            var foundVoiceUnit = AllMicUnits.FirstOrDefault(x => x.Id == voiceUnit.SystemUnitId);
            return foundVoiceUnit != null;
        }

        /// <summary>
        /// A null list returns at once and leaves the current contents in place; any other list,
        /// even an empty one, first resets the bags.
        /// </summary>
        public void Init(List<Unit> units)
        {
            if (units == null)
            {
                return;
            }
            DeInit();

            // Iterates a copy of the caller's list. A second record with a SystemUnitId that
            // already has a mic unit is skipped, and its badge id is skipped with it.
            // CreateNewUnit returning null adds nothing to AllMicUnits, yet the badge id is still
            // recorded when the record is badge-capable.
            foreach (Unit u in units.ToList())
            {
                if (!CheckVoiceUnitExisted(u))
                {
                    BaseVoiceUnit unit = BaseVoiceUnit.CreateNewUnit(u);
                    if (unit != null)
                    {
                        AllMicUnits.Add(unit);
                    }

                    if (u.CanBadgeCapability)
                    {
                        AllBadgeIds.Add(u.SystemUnitId);
                    }

                }
            }

            // Desks are added with no duplicate check. Each desk's booths are loaded through Load
            // and added only when Contains finds no equal booth already in the bag.
            foreach (IDeskUnit d in units.OfType<IDeskUnit>().ToList())
            {
                AllIDeskUnits.Add(d);
                // Any exception while loading or walking one desk's booths is swallowed: the desk
                // stays in AllIDeskUnits, booths added before the failure stay, and the loop moves
                // on to the next desk.
                try
                {
                    d.IBooths.Load();

                    foreach (IBooth b in d.IBooths)
                    {
                        if (!AllIBooths.Contains(b))
                        {
                            AllIBooths.Add(b);
                        }
                    }
                }
                catch
                {
                }

            }

            // These passes add every record of the matching type, including repeats.
            foreach (ChannelSelectorUnit d in units.OfType<ChannelSelectorUnit>().ToList())
            {
                AllChannelSelectors.Add(d);
            }
            foreach (VideoInBoxUnit v in units.OfType<VideoInBoxUnit>().ToList())
            {
                AllVideoInBoxUnit.Add(v);
            }
            foreach (VideoOutBoxUnit v in units.OfType<VideoOutBoxUnit>().ToList())
            {
                AllVideoOutBoxUnit.Add(v);
            }
        }

        /// <summary>
        /// Assigns fresh empty bags rather than clearing the old ones; AllBadgeIds is left
        /// unchanged.
        /// </summary>
        public void DeInit()
        {
            AllMicUnits = new ConcurrentBag<BaseVoiceUnit>();
            AllIDeskUnits = new ConcurrentBag<IDeskUnit>();
            AllIBooths = new ConcurrentBag<IBooth>();
            AllChannelSelectors = new ConcurrentBag<ChannelSelectorUnit>();
            AllVideoInBoxUnit = new ConcurrentBag<VideoInBoxUnit>();
            AllVideoOutBoxUnit = new ConcurrentBag<VideoOutBoxUnit>();
        }

        /// <summary>
        /// Returns the first unit whose Id matches, or null. The null check covers a bag set to
        /// null through the public setter.
        /// </summary>
        public BaseVoiceUnit GetMicUnit(int systemId)
        {
            if (AllMicUnits != null)
            {
                return AllMicUnits.FirstOrDefault(y => y.Id == systemId);
            }
            return null;
        }

        /// <summary>
        /// Desk, selector and video lookups match on SystemUnitId and return the first hit, or null
        /// when nothing matches or the bag is null.
        /// </summary>
        public IDeskUnit GetDeskUnit(int systemId)
        {
            if (AllIDeskUnits != null)
            {
                return AllIDeskUnits.FirstOrDefault<IDeskUnit>(y => y.SystemUnitId == systemId);
            }
            return null;
        }

        public ChannelSelectorUnit GetChannelSelectorUnit(int systemId)
        {
            if (AllChannelSelectors != null)
            {
                return AllChannelSelectors.FirstOrDefault<ChannelSelectorUnit>(y => y.SystemUnitId == systemId);
            }
            return null;
        }

        public VideoInBoxUnit GetVideoInBoxUnit(int systemId)
        {
            if (AllVideoInBoxUnit != null)
            {
                return AllVideoInBoxUnit.FirstOrDefault<VideoInBoxUnit>(y => y.SystemUnitId == systemId);
            }
            return null;
        }

        public VideoOutBoxUnit GetVideoOutBoxUnit(int systemId)
        {
            if (AllVideoOutBoxUnit != null)
            {
                return AllVideoOutBoxUnit.FirstOrDefault<VideoOutBoxUnit>(y => y.SystemUnitId == systemId);
            }
            return null;
        }

        /// <summary>
        /// A null bag is replaced with an empty one here, so this call then returns an empty list.
        /// </summary>
        public List<BaseVoiceUnit> GetMicUnitsNotOff(MicrophoneListType listType, MicrophonePriorityLevel upperLevel)
        {
            if (AllMicUnits == null)
            {
                AllMicUnits = new ConcurrentBag<BaseVoiceUnit>();
            }

            List<BaseVoiceUnit> units = new List<BaseVoiceUnit>();

            // Speakers and Requests together return every unit that is not Off. Otherwise the first
            // matching flag wins, in the order Speakers, Requests, Reply, so Reply is ignored when
            // either of the others is set. With no flag the result is empty. The lists are not
            // sorted by time.
            if (listType.HasFlag(MicrophoneListType.Speakers) && listType.HasFlag(MicrophoneListType.Requests))
            {
                units = AllMicUnits.Where(y => y.MicState != MicrophoneState.Off).ToList();
            }
            else if (listType.HasFlag(MicrophoneListType.Speakers))
            {
                units = AllMicUnits.Where(y => y.MicState == MicrophoneState.On || y.MicState == MicrophoneState.DuplexRequest)
                                    .ToList();
            }
            else if (listType.HasFlag(MicrophoneListType.Requests))
            {
                // Units in a duplex state show up in both the Requests list and the Reply list.
                units = AllMicUnits.Where(y => y.MicState == MicrophoneState.Request || y.MicState == MicrophoneState.DuplexWait || y.IsDuplexState)
                                     .ToList();
            }
            else if (listType.HasFlag(MicrophoneListType.Reply))
            {
                units = AllMicUnits.Where(y => y.MicState == MicrophoneState.ReplyRequest || y.IsDuplexState)
                                     .ToList();
            }

            return units;
        }

        /// <summary>
        /// Ordered oldest first by StateDateTime. A null bag or an exception gives an empty list;
        /// the exception is logged first.
        /// </summary>
        public List<BaseVoiceUnit> GetAllActiveNonChairmanUnit()
        {
            try
            {
                if (AllMicUnits != null)
                {
                    return AllMicUnits.Where(y => (y.MicState == MicrophoneState.On || y.MicState == MicrophoneState.DuplexRequest) && y.Priority != MicrophonePriorityLevel.Chairman)
                                    .OrderBy(y => y.StateDateTime)
                                    .ToList();
                }
            }
            catch (Exception ex)
            {
                logger.Error("EvvotorUnitsCache:GetAllActiveNonChairmanUnit", ex.Message);
            }

            return new List<BaseVoiceUnit>();
        }

        public List<BaseVoiceUnit> GetAllMuteNonChairmanUnit()
        {
            // A null bag or an exception gives an empty list, with the exception logged, so
            // callers never receive null.
            try
            {
                if (AllMicUnits != null)
                {
                    // This list holds both OnMuted and On units, ordered oldest first. Chairmen
                    // are left out.
                    return AllMicUnits.Where(y => (y.MicState == MicrophoneState.OnMuted || y.MicState == MicrophoneState.On) && y.Priority != MicrophonePriorityLevel.Chairman)
                                      .OrderBy(y => y.StateDateTime)
                                      .ToList();
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex, ex.Message);
            }

            return new List<BaseVoiceUnit>();
        }
    }
}
