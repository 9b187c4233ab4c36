/*
 * Keeps an in-memory picture of the active room and answers seat, booth and unit lookups from it.
 * That picture is the room's master synoptic, with its seats, booths and their units, plus the
 * room's own unit list. Other methods read or write synoptics, seats and units in the database
 * through short-lived Entity Framework contexts. SetActiveRoom stores the room id, and Cache
 * reloads both caches for that id under SyncObject; until Cache has run with a non-zero id, the
 * cache-based lookups return null or find nothing. Unit online and offline reports enter at
 * UnitStateUpdated, which records or clears faults through the dealer and notifies clients, using
 * the cached seats and booths to put seat numbers and booth and desk orders into each fault, while
 * UpdateUnitFault refreshes those numbers on existing faults after the layout changes.
 */
using CodeProject.Data;
using CodeProject.Data.Entity;
using SolnoRia.Communication;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Rooms;
using SolnoRia.Processor.Rooms.Specifications;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SolnoRia.Processor;
using SolnoRia.Processor.Extensions;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.Processor.Mapping;
using NLog;
using ServerShared.Room;
using SeatCapability = ServerShared.Room.SeatCapability;

namespace SolnoRia.Processor.DataModels
{
    public partial class RoomData
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Writing this public field directly bypasses the property setter, so neither its equality
        /// check nor the rebuild of the button LED enable array happens.
        /// </summary>
        public RoomSynoptic m_CurrentSynopticCache;
        /// <summary>
        /// Room units loaded by Cache for ActiveRoom, each with its seats and, for desk units,
        /// their booths. They come from a different context than the units inside the cached
        /// synoptic, so a unit here and the same unit in a cached seat's Units are separate
        /// objects, and a state change on one does not show on the other.
        /// </summary>
        private List<Unit> _CurrentUnitCache;

        /// <summary>
        /// Starts true and is overwritten only by UpdateInitializationListState.
        /// </summary>
        public bool IsInitializationListSynced { get; set; } = true;

        /// <summary>
        /// Cache holds this lock for its whole reload, so two concurrent reloads run one after the
        /// other.
        /// </summary>
        public readonly object SyncObject = new object();

        /// <summary>
        /// Room id that the caches and unit queries work on; 0 means no room and makes Cache do
        /// nothing. GetSynoptic filters units by this value rather than by its roomId argument, and
        /// SaveRoomSynopticNode matches client units only against this room's units.
        /// </summary>
        private int ActiveRoom;

        private ConferenceData Data
        {
            get { return ConferenceData.Instance; }
        }

        private DataDealer Dealer
        {
            get { return Data.Dealer; }
        }

        public RoomSynoptic CurrentSynopticCache
        {
            get
            {
                // This lazy reload can still leave the cache null: Cache() sets nothing while
                // ActiveRoom is 0 or the room has no master synoptic. CurrentBooths reads
                // RoomNodes straight from this value, so it needs a loaded cache. CurrentSeats
                // returns null without one.
                if (m_CurrentSynopticCache == null)
                {
                    Cache();
                }

                return m_CurrentSynopticCache;
            }
            // Skips when the stored value Equals the new one; otherwise it stores the value and,
            // for a non-null value, asks the button LED manager to rebuild its enable-buttons
            // array. Assigning null clears the cache without a rebuild, and the next read of the
            // getter then reloads through Cache.
            set
            {
                if (m_CurrentSynopticCache is not null)
                {
                    if (m_CurrentSynopticCache.Equals(value))
                        return;
                }

                m_CurrentSynopticCache = value;
                if (m_CurrentSynopticCache is not null)
                    Dealer.ButtonLedManager.GenerateNewEnableButtonsArray();
            }
        }

        /// <summary>
        /// Builds a new list on every read by taking each node's RoomNode and keeping the IBooth
        /// ones, so callers get a snapshot that a later cache replacement does not alter.
        /// </summary>
        public ICollection<IBooth> CurrentBooths
        {
            get
            {
                return CurrentSynopticCache.RoomNodes.Select(o => o.RoomNode).OfType<IBooth>().ToList();
            }
        }

        /// <summary>
        /// Same snapshot as CurrentBooths, but for Seat nodes; the seat lookups further down test
        /// it for null before searching.
        /// </summary>
        public ICollection<Seat> CurrentSeats
        {
            get
            {
                return CurrentSynopticCache?.RoomNodes.Select(o => o.RoomNode).OfType<Seat>().ToList();
            }
        }

        public List<Unit> CurrentUnitCache
        {
            get
            {
                return _CurrentUnitCache;
            }
            // Same skip-on-Equals rule as the synoptic setter, with no side effect.
            set
            {
                if (_CurrentUnitCache is not null)
                {
                    if (_CurrentUnitCache.Equals(value))
                        return;
                }
                _CurrentUnitCache = value;
            }
        }

        #region public

        /// <summary>
        /// Reads one room through the repository with RoomByIdIncludeAllSpec inside a unit of work
        /// that is disposed on return. Any exception is logged and reported as null, which
        /// AddSynoptic treats as no room and gives up.
        /// </summary>
        public Room GetRoom(int roomId)
        {
            try
            {
                using (var ctx = new EfUnitOfWork())
                {
                    return
                        new RoomRepository(ctx).Query(new RoomByIdIncludeAllSpec(roomId));
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to get room");
            }
            return null;
        }

        /// <summary>
        /// Inserts a new synoptic and all its nodes in one context with a single SaveChanges, so
        /// either all rows are written or the exception path returns ExecutionError.
        /// </summary>
        public ProcessorResult SaveRoomSynopticForApi(RoomSynoptic roomSynoptic)
        {
            try
            {
                // Only a synoptic marked Added is inserted. Any other edit state falls through and
                // returns ValidationError.
                if (roomSynoptic.CoCoSEditState == ObjectState.Added)
                {
                    using (var ctx = new CoCoSEntities())
                    {
                        // The client's object is never attached; its values are copied into this
                        // fresh entity, which is what gets added and what receives the generated
                        // Id after SaveChanges. That is why AddSynoptic reads the Id back from the
                        // database instead of from its own object.
                        var roomSystem = new RoomSynoptic();
                        SaveRoomSynoptic(ctx, roomSystem, roomSynoptic);
                        ctx.RoomSynopticSet.AddObject(roomSystem);
                        ctx.SaveChanges();
                        return new ProcessorResult(ProcessorState.Ok, roomSystem.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                return new ProcessorResult(ProcessorState.ExecutionError);
            }

            return new ProcessorResult(ProcessorState.ValidationError);
        }

        #region private

        /// <summary>
        /// Copies the synoptic's own values and, when present, the background image into a new
        /// BinaryData instance, so the saved image belongs to destination rather than to the source
        /// object. Each node is then added to or updated in ctx by SaveRoomSynopticNode; nothing
        /// here adds them to destination.RoomNodes, and nothing is stored until the caller runs
        /// SaveChanges.
        /// </summary>
        private void SaveRoomSynoptic(CoCoSEntities ctx, RoomSynoptic destination, RoomSynoptic source)
        {
            destination.CopyInstance(source);
            if (source.BackgroundImageData is not null)
            {
                var binaryData = new BinaryData();
                binaryData.CopyInstance(source.BackgroundImageData);
                destination.BackgroundImageData = binaryData;
            }
            foreach (var node in source.RoomNodes)
            {
                SaveRoomSynopticNode(ctx, node, source.IsMasterSynoptic);
            }

            _logger.Debug("Save Room Nodes");
        }
        #endregion
        /// <summary>
        /// A null bitmap deletes the stored default nameplate instead of setting one. When no
        /// meeting is active, the room nameplate is also cleared, and the returned result is always
        /// the one from the set or delete step.
        /// </summary>
        public ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap)
        {
            ProcessorResult pResult;
            if (nameplateBitmap is not null)
            {
                pResult = Data.Dealer.NameplateManager.SetDefaultNameplate(nameplateBitmap);
            }
            else
            {
                pResult = Data.Dealer.NameplateManager.DeleteDefaultNameplate();
            }

            if (Data.ConferenceState == ConferenceStatus.NoMeetingActive)
            {
                Data.Dealer.NameplateManager.ClearRoomNameplate();
            }

            return pResult;
        }

        /// <summary>
        /// Upserts one synoptic node by its Id. A node not found in the database, for example one
        /// sent with an Id not yet stored, is copied into a new RoomSynopticNode; an existing one
        /// is overwritten from the client. Only for the master synoptic is the node's seat or booth
        /// also created or updated and its unit links rebuilt; for other synoptics only the node
        /// row is touched. A RoomNode that is neither Seat nor IBooth gets no room-node handling.
        /// </summary>
        private void SaveRoomSynopticNode(CoCoSEntities ctx, RoomSynopticNode synopticNodeFromClient, bool isMasterSynoptic)
        {
            #region assign systemInfoId

            var targetRoomSynopticNodeInDb = ctx.RoomSynopticNodeSet
                                                .Include(o => o.RoomNode)
                                                .FirstOrDefault(x => x.Id == synopticNodeFromClient.Id);

            // Every unit of ActiveRoom is read again for each node saved. Client units are matched
            // only against this list, so a unit from another room or with an unknown Id is dropped
            // from the seat or booth.
            var unitsInDb = ctx.UnitSet
                                .Where(o => o.RoomId == ActiveRoom).ToList();

            if (targetRoomSynopticNodeInDb is null)
            {
                var roomNode = new RoomSynopticNode();
                roomNode.CopyInstance(synopticNodeFromClient);

                if (isMasterSynoptic)
                {
                    if (synopticNodeFromClient.RoomNode is Seat)
                    {
                        // The client seat is copied into a new Seat, and its unit links are added
                        // from the database list, so the relation points to tracked entities
                        // rather than client copies.
                        Seat seatToSave = synopticNodeFromClient.RoomNode as Seat; //from client
                        var seat = new Seat();

                        seat.CopyInstance(seatToSave);

                        AddUnitToSeat(ctx, seat, seatToSave.Units.ToList(), unitsInDb);

                        ctx.RoomNodeSet.AddObject(seat);
                    }
                    else if (synopticNodeFromClient.RoomNode is IBooth)
                    {
                        IBooth boothToSave = synopticNodeFromClient.RoomNode as IBooth; //from client
                        var booth = new IBooth();
                        booth.CopyInstance(boothToSave);

                        // Only desk units are candidates for a booth, so a client booth that lists
                        // a non-desk unit loses that link.
                        AddUnitToBooth(booth, boothToSave.IDeskUnits.ToList(), unitsInDb.OfType<IDeskUnit>().ToList());
                        ctx.RoomNodeSet.AddObject(booth);
                    }
                }
                ctx.RoomSynopticNodeSet.AddObject(roomNode);
            }
            else
            {
                if (isMasterSynoptic)
                {
                    if (synopticNodeFromClient.RoomNode is Seat)
                    {
                        Seat seatToSave = synopticNodeFromClient.RoomNode as Seat; //from client
                        Seat seatInDatabase = targetRoomSynopticNodeInDb.RoomNode as Seat;

                        seatInDatabase.CopyInstance(seatToSave);
                        // Loading first makes the collection hold every stored link, so Clear
                        // removes all of them and AddUnitToSeat then leaves exactly the client's
                        // units that exist in the room.
                        seatInDatabase.Units.Load();
                        seatInDatabase.Units.Clear();

                        AddUnitToSeat(ctx, seatInDatabase, seatToSave.Units.ToList(), unitsInDb);//unitsInDb 从数据库选出来的unit list
                    }
                    else if (synopticNodeFromClient.RoomNode is IBooth)
                    {
                        IBooth boothToSave = synopticNodeFromClient.RoomNode as IBooth; //from client
                        IBooth boothInDatabase = targetRoomSynopticNodeInDb.RoomNode as IBooth;

                        boothInDatabase.CopyInstance(boothToSave);
                        // Same load, clear and rebuild for the booth's desk units; AddUnitToBooth
                        // also copies each desk's name and order.
                        boothInDatabase.IDeskUnits.Load();
                        boothInDatabase.IDeskUnits.Clear();

                        AddUnitToBooth(boothInDatabase, boothToSave.IDeskUnits.ToList(), unitsInDb.OfType<IDeskUnit>().ToList());
                    }
                }
                // The node's own values are copied last, after its seat or booth has been updated.
                targetRoomSynopticNodeInDb.CopyInstance(synopticNodeFromClient);
            }

            #endregion assign systemInfoId
        }

        /// <summary>
        /// Adds to the seat the database instance of each client unit found by Id; a client unit
        /// with no match is skipped without error.
        /// </summary>
        private void AddUnitToSeat(CoCoSEntities ctx, Seat seatToSave, List<Unit> unitsFromClient, List<Unit> unitsInDb)
        {
            foreach (var unit in unitsFromClient)
            {
                var unitInDb = unitsInDb.FirstOrDefault(o => o.Id == unit.Id);
                if (unitInDb is not null)
                {
                    seatToSave.Units.Add(unitInDb);
                }
            }
        }

        /// <summary>
        /// Works like AddUnitToSeat but also writes the client's Name and Order onto each matched
        /// desk unit before linking it, so renaming or reordering desks is saved along with the
        /// booth. That Order is the desk order later put into lingua faults and client notices.
        /// </summary>
        private void AddUnitToBooth(IBooth boothToSave, List<IDeskUnit> unitsFromClient, List<IDeskUnit> unitsInDb)
        {
            foreach (var unit in unitsFromClient)
            {
                var unitInDb = unitsInDb.FirstOrDefault(o => o.Id == unit.Id);

                if (unitInDb is not null)
                {
                    unitInDb.Name = unit.Name;
                    unitInDb.Order = unit.Order;
                    boothToSave.IDeskUnits.Add(unitInDb);
                }
            }
        }

        /// <summary>
        /// Records a fault for a unit that went offline and tells clients it is BROKEN. The fault
        /// type follows unitType, and mic and lingua faults also carry where the unit sits, with 0
        /// when the cached synoptic does not place it. In the lingua case the notice goes out only
        /// when Dealer.HandleFault returns true; every other case notifies whatever HandleFault
        /// returns. A LinguaUnit whose object is not an IDeskUnit records and sends nothing.
        /// </summary>
        private void UnitStateBroken(Unit unit, UnitType unitType, int batteryState, int snr, int packetLoss)
        {
            ConferenceUnitFault unitFault;

            switch (unitType)
            {
                case UnitType.LinguaUnit:
                    var lingua = unit as IDeskUnit;

                    if (lingua is not null)
                    {
                        // Find which booth and deskLink to. Updates description.
                        var boothNr = 0;
                        // The booth number comes from the booth's Order, while the desk order is
                        // taken from the unit's own Order.
                        var boothInSynoptic = GetBoothByIDeskUnitId(unit.SystemUnitId);
                        if (boothInSynoptic is not null)
                            boothNr = boothInSynoptic.Order;

                        unitFault = new LinguaUnitFault(unit.UnitTypeInfo, unit.SerialNumber, unit.SystemUnitId, boothNr, lingua.Order);
                        unitFault.UnitId = unit.Id;

                        if (Dealer.HandleFault(unitFault))
                        {
                            var linguaUnitFault = unitFault as LinguaUnitFault;
                            // The fault is read back as LinguaUnitFault so that the notice carries
                            // the booth and desk orders it was built with.
                            Dealer.NotifyToClients.IDeskUnitStateChanged(unit.SystemUnitId, linguaUnitFault.BoothOrder, linguaUnitFault.DeskOrder, UnitState.BROKEN);
                        }
                        
                    }
                    break;

                case UnitType.MicUnit:
                    // Find which seat this microphone is attached to. Updates description.
                    var seatNumber = 0;
                    // Seat number 0 stands for not on any cached seat, for example a microphone
                    // whose seat was removed from the master synoptic.
                    var seatInSynoptic = GetSeatBySystemUnitId(unit.SystemUnitId);
                    if (seatInSynoptic is not null)
                        seatNumber = seatInSynoptic.Number.Value;

                    unitFault = new MicUnitFault(unit.UnitTypeInfo, unit.CanChairmanCapability, unit.SerialNumber, unit.SystemUnitId, seatNumber);
                    unitFault.UnitId = unit.Id;

                    Dealer.HandleFault(unitFault);
                    // The notice carries a new Unit that holds only SystemUnitId and
                    // SystemUnitType, not the cached entity with its other fields.
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.BROKEN, batteryState, snr, packetLoss);
                    break;

                case UnitType.ChannelSelectorUnit:

                    unitFault = new ChannelSelectorUnitFault(unit.UnitTypeInfo, unit.SerialNumber, unit.SystemUnitId);
                    unitFault.UnitId = unit.Id;
                    Dealer.HandleFault(unitFault);
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.BROKEN, batteryState, snr, packetLoss);
                    break;

                case UnitType.VideoInBoxUnit:

                    unitFault = new VideoInBoxUnitFault(unit.UnitTypeInfo, unit.SerialNumber, unit.SystemUnitId);
                    unitFault.UnitId = unit.Id;
                    Dealer.HandleFault(unitFault);
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.BROKEN, batteryState, snr, packetLoss);
                    break;

                case UnitType.VideoOutBoxUnit:

                    unitFault = new VideoOutBoxUnitFault(unit.UnitTypeInfo, unit.SerialNumber, unit.SystemUnitId);
                    unitFault.UnitId = unit.Id;
                    Dealer.HandleFault(unitFault);
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.BROKEN, batteryState, snr, packetLoss);
                    break;

                case UnitType.NetworkExtensionUnit:

                    var networkExtensionUnitFault = new NetworkExtensionUnitFault(unit.UnitTypeInfo, unit.SerialNumber, unit.SystemUnitId);
                    networkExtensionUnitFault.UnitId = unit.Id;
                    Dealer.HandleFault(networkExtensionUnitFault);
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.BROKEN, batteryState, snr, packetLoss);
                    break;

                default:
                    // Any other type, VoteUnit among them, gets a generic fault that holds only
                    // the system unit id and type.
                    unitFault = new ConferenceUnitFault(unit.SystemUnitId, unitType);
                    unitFault.UnitId = unit.Id;
                    Dealer.HandleFault(unitFault);
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.BROKEN, batteryState, snr, packetLoss);
                    break;
            }
        }

        /// <summary>
        /// Tells clients that a unit is back ONLINE and then removes its recorded fault through the
        /// dealer, a step that runs for every type. For a lingua unit the notice needs the booth
        /// and desk that hold it; if none is found, no notice is sent but the fault is still
        /// removed.
        /// </summary>
        private void UnitStateOk(Unit unit, UnitType unitType, int batteryState, int snr, int packetLoss)
        {
            _logger.Debug($"unit {unit.SystemUnitId} state changed to OK.");
            switch (unitType)
            {
                case UnitType.LinguaUnit:

                    // Find which booth and desk link to. Updates description.
                    var boothInSynoptic = CurrentBooths.SingleOrDefault(b => b.IDeskUnits.Any(u => u.SystemUnitId == unit.SystemUnitId));
                    // SingleOrDefault, here and on the desk below, expects at most one match and
                    // throws if the unit is listed twice.
                    if (boothInSynoptic is not null)
                    {
                        var desk = boothInSynoptic.IDeskUnits.SingleOrDefault(u => u.SystemUnitId == unit.SystemUnitId);
                        if (desk is not null)
                        {
                            Dealer.NotifyToClients.IDeskUnitStateChanged(unit.SystemUnitId, boothInSynoptic.Order, desk.Order, UnitState.ONLINE);
                        }
                    }
                    break;

                case UnitType.MicUnit:
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.ONLINE, batteryState, snr, packetLoss);
                    break;

                case UnitType.ChannelSelectorUnit:

                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.ONLINE, batteryState, snr, packetLoss);
                    break;

                case UnitType.VideoInBoxUnit:

                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.ONLINE, batteryState, snr, packetLoss);
                    break;

                case UnitType.VideoOutBoxUnit:

                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.ONLINE, batteryState, snr, packetLoss);
                    break;

                default:
                    Dealer.NotifyToClients.UnitStateChanged(new Unit() { SystemUnitId = unit.SystemUnitId, SystemUnitType = unit.SystemUnitType }, UnitState.ONLINE, batteryState, snr, packetLoss);
                    break;
            }
            // Remove these units fault
            Dealer.FixUnitFault(unit.SystemUnitId, unitType);
        }

        /// <summary>
        /// Returns the first booth of the cached master synoptic that has a desk unit with that
        /// system id, or null when there is none or no synoptic is cached. Reading
        /// CurrentSynopticCache may run Cache first.
        /// </summary>
        public IBooth GetBoothByIDeskUnitId(int systemUnitId)
        {
            if ((CurrentSynopticCache is not null) && (CurrentSynopticCache.RoomNodes is not null))
            {
                return CurrentSynopticCache.RoomNodes.Select(o => o.RoomNode).OfType<IBooth>().FirstOrDefault(x => x.IDeskUnits.FirstOrDefault(y => y.SystemUnitId == systemUnitId) is not null);
            }

            return null;
        }

        /// <summary>
        /// Brings existing mic and lingua faults in line with the current cached layout. For each
        /// fault it recomputes the seat number, or the booth and desk orders, using 0 where the
        /// unit is not placed, and only on a change does it rewrite the description from ToString
        /// and send a FaultEvent. Example: a mic fault saved with SeatNumber 5 whose unit now sits
        /// on seat 7 becomes 7 and is sent again; if no seat holds the unit, it becomes 0. Faults
        /// of other types are left alone.
        /// </summary>
        public void UpdateUnitFault()
        {
            var faults = Dealer.GetAllFaults();

            var microphoneUnitFaults = faults.OfType<MicUnitFault>().ToList();
            foreach (var microphoneUnitFault in microphoneUnitFaults)
            {
                var seat = GetSeatBySystemUnitId(microphoneUnitFault.SystemUnitId);
                var number = seat is not null ? seat.Number.Value : 0;
                if (microphoneUnitFault.SeatNumber != number)
                {
                    microphoneUnitFault.SeatNumber = number;
                    microphoneUnitFault.Description = microphoneUnitFault.ToString();
                    // Update
                    Dealer.NotifyToClients.FaultEvent(microphoneUnitFault);
                }
            }

            var conferenceUnitFaults = faults.OfType<LinguaUnitFault>().ToList();
            foreach (var linguaUnitFault in conferenceUnitFaults)
            {
                var deskNr = 0;
                var boothNr = 0;
                var boothInSynoptic = GetBoothByIDeskUnitId(linguaUnitFault.SystemUnitId);
                if (boothInSynoptic is not null)
                {
                    boothNr = boothInSynoptic.Order;
                    var desk = boothInSynoptic.IDeskUnits.FirstOrDefault(x => x.SystemUnitId == linguaUnitFault.SystemUnitId);
                    if (desk is not null)
                        deskNr = desk.Order;
                }

                if (linguaUnitFault.BoothOrder != boothNr || linguaUnitFault.DeskOrder != deskNr)
                {
                    linguaUnitFault.BoothOrder = boothNr;
                    linguaUnitFault.DeskOrder = deskNr;
                    linguaUnitFault.Description = linguaUnitFault.ToString();
                    Dealer.NotifyToClients.FaultEvent(linguaUnitFault);
                }
            }
        }

        /// <summary>
        /// Searches the unit list filled by Cache by system unit id; returns null before the first
        /// Cache or when no unit matches.
        /// </summary>
        public Unit GetUnitFromCache(int systemUnitId)
        {
            if (CurrentUnitCache is null)
                return null;

            return CurrentUnitCache.FirstOrDefault(y => y.SystemUnitId == systemUnitId);
        }

        private UnitType CheckUnitType(string unitCapabilitiesInfo)
        {
            // The first matching letter wins, in this order. For example, "MV" gives MicUnit. A
            // non-empty string that contains none of the letters stays MicUnit, and only an
            // empty string gives NetworkExtensionUnit.
            var type = UnitType.MicUnit;
            if (unitCapabilitiesInfo.Contains("M"))
                type = UnitType.MicUnit;
            else if (unitCapabilitiesInfo.Contains("V"))
                type = UnitType.VoteUnit;
            else if (unitCapabilitiesInfo.Contains("O"))
                type = UnitType.LinguaUnit;
            else if (unitCapabilitiesInfo.Contains("I"))
                type = UnitType.ChannelSelectorUnit;
            else if (unitCapabilitiesInfo.Contains("W"))
                type = UnitType.VideoInBoxUnit;
            else if (unitCapabilitiesInfo.Contains("S"))
                type = UnitType.VideoOutBoxUnit;
            else if (string.IsNullOrEmpty(unitCapabilitiesInfo))
                type = UnitType.NetworkExtensionUnit;
            return type;
        }

        /// <summary>
        /// Removes every unit link from each seat of the given synoptic and saves; booths and the
        /// synoptic itself are untouched. Lazy loading is off, so each seat's Units is loaded
        /// explicitly before Clear, which then removes all stored links. A synoptic with no seats,
        /// or an unknown id, still returns Ok.
        /// </summary>
        public ProcessorResult ResetUnitAssignment(int roomSynopticId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var seats = ctx.RoomSynopticNodeSet
                                    .Include(o => o.RoomNode)
                                    .Where(s => s.RoomSynopticId == roomSynopticId)
                                    .Select(o => o.RoomNode).OfType<Seat>();

                    foreach (var seat in seats)
                    {
                        seat.Units.Load();
                        seat.Units.Clear();
                    }

                    ctx.SaveChanges();
                }
                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                return new ProcessorResult(ProcessorState.ExecutionError);
            }
        }

        /// <summary>
        /// Returns all rooms with their synoptics. Lazy loading is off, so nothing else is pulled
        /// in when the entities are used after the context is disposed. On failure the error is
        /// logged and an empty list is returned, the same as when no rooms exist.
        /// </summary>
        public List<Room> GetAllRooms()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    return ctx.RoomSet.Include(nameof(Room.RoomSynoptics)).ToList();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                return new List<Room>();
            }
        }

        /// <summary>
        /// Reads every synoptic of roomId with its nodes, each node's room node and its background
        /// image, sorted by Id. On failure the list stays empty.
        /// </summary>
        public List<RoomSynoptic> GetAllSynoptics(int roomId)
        {
            var result = new List<RoomSynoptic>();
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    result = ctx.RoomSynopticSet
                                 .Include(nameof(RoomSynoptic.RoomNodes) + "." + nameof(RoomSynopticNode.RoomNode))
                                 .Include(nameof(RoomSynoptic.BackgroundImageData))
                                 .Where(o => o.RoomId == roomId)
                                 .OrderBy(o => o.Id).ToList();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetAllSynoptics Failed");
            }
            return result;
        }

        /// <summary>
        /// Reads one synoptic of roomId by id with its nodes and their room nodes, then loads more
        /// as options ask. It returns null when the room has no synoptic with that id, but an empty
        /// new RoomSynoptic when an exception occurs.
        /// </summary>
        public RoomSynoptic GetSynoptic(int roomId, int synopticId, SynopticOptions options)
        {
            RoomSynoptic roomSynoptic = null;

            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    roomSynoptic = ctx.RoomSynopticSet.Include(nameof(RoomSynoptic.RoomNodes) + "." + nameof(RoomSynopticNode.RoomNode)).Where(s => s.RoomId == roomId && s.Id == synopticId)
                        .FirstOrDefault();
                    if (roomSynoptic is null)
                        return null;


                    #region Load with options

                    
                    // Flags are tested bit by bit, so IncludeUnits | IncludeImages, as Cache
                    // passes, runs both blocks.
                    if ((options & SynopticOptions.IncludeUnits) == SynopticOptions.IncludeUnits)
                    {
                        // Each unit gets its fault state from the dealer. Because these units are
                        // tracked by this same context, the seat and booth unit loads below
                        // resolve to these instances and so carry the refreshed state.
                        var unitsInRoom = ctx.UnitSet.Where(o => o.RoomId == ActiveRoom).ToList();
                        foreach (var unitInRoom in unitsInRoom)
                        {
                            unitInRoom.UpdateUnitState(Dealer.GetUnitFault(unitInRoom.SystemUnitId));
                        }

                        var seats = roomSynoptic.RoomNodes.Select(o => o.RoomNode).OfType<Seat>();
                        foreach (var seat in seats)
                        {
                            seat.Units.Load();
                        }

                        var booths = roomSynoptic.RoomNodes.Select(o => o.RoomNode).OfType<IBooth>();
                        foreach (var booth in booths)
                        {
                            booth.IDeskUnits.Load();
                        }
                    }

                    if ((options & SynopticOptions.IncludeImages) == SynopticOptions.IncludeImages)
                    {
                        _logger.Trace("Getting the background image for this synoptic...");
                        // Loads only the synoptic's background image reference.
                        roomSynoptic.BackgroundImageDataReference.Load();
                        _logger.Trace("Got the background image.");
                    }

                    #endregion

                    return roomSynoptic;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                return new RoomSynoptic();
            }
        }

        /// <summary>
        /// Reads the active room's master synoptic from the database, not the cache, and returns
        /// its seats sorted by Number with their units loaded. With no master synoptic, or on an
        /// error, the result is an empty list.
        /// </summary>
        public List<Seat> GetSeatsInCurrentRoom()
        {
            var seatsInRoom = new List<Seat>();
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var synopticInRoom = ctx.RoomSynopticSet
                                            .Include(nameof(RoomSynoptic.RoomNodes) + "." + nameof(RoomSynopticNode.RoomNode))
                                            .FirstOrDefault(o => o.RoomId == ActiveRoom && o.IsMasterSynoptic);
                    if (synopticInRoom is not null)
                    {
                        seatsInRoom = synopticInRoom.RoomNodes.Select(o => o.RoomNode)
                            .OfType<Seat>().OrderBy(o => o.Number).ToList();

                        foreach (var seat in seatsInRoom)
                        {
                            seat.Units.Load();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while getting seats");
            }
            return seatsInRoom;
        }

        /// <summary>
        /// Sets one seat's sensitivity offset in the master synoptic of roomId and saves it. Lazy
        /// loading is on, so RoomNodes and each RoomNode load on first access. SingleOrDefault
        /// throws if the room has two master synoptics or two seats share the number, and with no
        /// try block such errors reach the caller. The cached seat is not updated.
        /// </summary>
        public void SetSeatSensitivityOffSet(int roomId, int seatNumber, int sensitivityOffset)
        {
            using (var ctx = new CoCoSEntities())
            {
                ctx.ContextOptions.LazyLoadingEnabled = true;

                var synopticInRoom = ctx.RoomSynopticSet.SingleOrDefault(x => x.RoomId == roomId && x.IsMasterSynoptic);
                if (synopticInRoom is not null)
                {
                    var seat = synopticInRoom.RoomNodes.Select(x => x.RoomNode).OfType<Seat>()
                        .SingleOrDefault(x => x.Number == seatNumber);

                    if (seat is not null)
                    {
                        seat.SensitivityOffset = sensitivityOffset;
                        ctx.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Reads one seat of the active room's master synoptic from the database with its units and
        /// meeting users. It returns null when no master synoptic exists, when no seat has that
        /// number, or after a logged error.
        /// </summary>
        public Seat GetSeat(int seatNumber)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var synopticInRoom = ctx.RoomSynopticSet.Include(nameof(RoomSynoptic.RoomNodes) + "." + nameof(RoomSynopticNode.RoomNode))
                                                .FirstOrDefault(o => o.RoomId == ActiveRoom && o.IsMasterSynoptic);
                    if (synopticInRoom is not null)
                    {
                        var seat = synopticInRoom.RoomNodes.Select(o => o.RoomNode)
                                                                    .OfType<Seat>()
                                                                    .SingleOrDefault(s => s.Number == seatNumber);
                        if (seat is not null)
                        {
                            seat.Units.Load();
                            seat.MeetingUsers.Load();
                        }

                        return seat;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Rebuilds both caches for ActiveRoom under SyncObject. First the room's units are loaded
        /// with their seats, desk units also with their booths, and each unit's state is set from
        /// the dealer's faults. Then the master synoptic is read through GetSynoptic with units and
        /// images and stored through the property setter, which triggers the button array rebuild.
        /// With ActiveRoom 0 nothing changes, and with no master synoptic only the unit cache is
        /// replaced. Errors are logged, and whatever was assigned before the error stays.
        /// </summary>
        public void Cache()
        {
            try
            {
                lock (SyncObject) //Prevent multithread
                {
                    using (var ctx = new CoCoSEntities())
                    {
                        ctx.ContextOptions.LazyLoadingEnabled = false;
                        if (ActiveRoom != 0)
                        {
                            CurrentUnitCache = ctx.UnitSet.Include(x => x.Seats).Where(y => y.RoomId == ActiveRoom).ToList();
                            foreach (var unit in CurrentUnitCache)
                            {
                                if (unit is IDeskUnit linguaDeskUnit)
                                {
                                    linguaDeskUnit.IBooths.Load();
                                }

                                unit.UpdateUnitState(Dealer.GetUnitFault(unit.SystemUnitId));
                            }
                            var synopticInRoom = ctx.RoomSynopticSet.FirstOrDefault(x => x.RoomId == ActiveRoom && x.IsMasterSynoptic);
                            if (synopticInRoom is not null)
                            {
                                // On an exception GetSynoptic returns an empty RoomSynoptic rather
                                // than null, and that empty synoptic is then cached as is.
                                var currentSynoptic = GetSynoptic(ActiveRoom, synopticInRoom.Id,
                                    SynopticOptions.IncludeUnits | SynopticOptions.IncludeImages);

                                CurrentSynopticCache = currentSynoptic;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Returns the system unit ids of the MicrophoneUnit units on the cached seat with that
        /// number, or null when no synoptic is cached or no seat matches. An empty list means the
        /// seat exists but has no microphone. SingleOrDefault throws if two cached seats share the
        /// number.
        /// </summary>
        public List<int> CacheFindMicrophones(int seatNr)
        {
            if (CurrentSeats is null)
                return null;

            var seat = CurrentSeats.SingleOrDefault(x => x.Number == seatNr);
            if (seat is null)
                return null;

            return seat.Units.OfType<MicrophoneUnit>().Select(u => u.SystemUnitId).ToList();
        }

        /// <summary>
        /// Only stores the id; the caches keep the previous room's data until Cache runs, because
        /// the synoptic getter reloads only while its field is null.
        /// </summary>
        internal void SetActiveRoom(int m_ActiveRoom)
        {
            ActiveRoom = m_ActiveRoom;
        }

        /// <summary>
        /// Returns the one unit with vote capability on the cached seat with that number, or null
        /// when there is no cache, no such seat or no vote unit. More than one vote unit makes
        /// SingleOrDefault throw, which is logged and also gives null.
        /// </summary>
        public Unit CacheFindVoteBySeatNr(int seatNr)
        {
            try
            {
                if (CurrentSeats is null)
                    return null;

                return CurrentSeats.SingleOrDefault(s => s.Number == seatNr)?
                    .Units.SingleOrDefault(u => u.CanVoteCapability);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Ensures the active room has a master synoptic. If one is stored, it is returned as read;
        /// otherwise a new one is built and inserted through SaveRoomSynopticForApi. Null comes
        /// back when ActiveRoom has no room, when the insert does not return Ok, or when an
        /// exception occurs.
        /// </summary>
        public RoomSynoptic AddSynoptic()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var room = GetRoom(ActiveRoom);
                    if (room is not null)
                    {
                        var synopticInRoom = ctx.RoomSynopticSet.FirstOrDefault(x => x.RoomId == ActiveRoom && x.IsMasterSynoptic);
                        if (synopticInRoom is not null)
                        {
                            _logger.Trace($"======>Aleardy exists master synoptic");
                            return synopticInRoom;
                        }

                        // A new master synoptic is named after the room plus "_1", so room "Hall"
                        // gives "Hall_1". It gets the same text as its description, a white
                        // background, an 800 by 600 size and the Added state that
                        // SaveRoomSynopticForApi requires.
                        var syop = new RoomSynoptic()
                        {
                            RoomId = room.Id,
                            IsMasterSynoptic = true,
                            Name = $"{room.Name}_1",
                        };

                        syop.Description = syop.Name;
                        syop.BackgroundColor = "White";
                        syop.SynopticSizeX = 800;
                        syop.SynopticSizeY = 600;
                        syop.CoCoSEditState = ObjectState.Added;
                        // An empty node collection, so the save loop over RoomNodes has nothing to
                        // do.
                        syop.RoomNodes = new System.Data.Objects.DataClasses.EntityCollection<RoomSynopticNode>();

                        var res = SaveRoomSynopticForApi(syop);
                        if (res.State == ProcessorState.Ok)
                        {
                            _logger.Trace($"=====>New synoptic{syop}");
                            // SaveRoomSynopticForApi stores a copy, so this object has no Id yet;
                            // the Id is read back from the master synoptic just inserted for the
                            // room.
                            syop.Id = ctx.RoomSynopticSet.First(x => x.RoomId == ActiveRoom && x.IsMasterSynoptic).Id;
                            return syop;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "SaveRoomConfig");
            }
            return null;
        }

        /// <summary>
        /// These seat lookups search the cached master synoptic, and each returns null when no
        /// synoptic is cached or nothing matches.
        /// </summary>
        public Seat GetSeatBySeatNumber(int seatNumber)
        {
            if (CurrentSeats is not null)
                return CurrentSeats.FirstOrDefault(x => x.Number == seatNumber);
            return null;
        }

        /// <summary>
        /// A seat matches when any of its units has the given system unit id, and the first such
        /// seat wins.
        /// </summary>
        public Seat GetSeatBySystemUnitId(int systemUnitId)
        {
            if (CurrentSeats is not null)
                return CurrentSeats.FirstOrDefault(x => x.Units.FirstOrDefault(y => y.SystemUnitId == systemUnitId) is not null);
            return null;
        }

        public Seat GetSeatById(Guid id)
        {
            if (CurrentSeats is not null)
                return CurrentSeats.FirstOrDefault(x => x.Id == id);
            return null;
        }

        /// <summary>
        /// The stored seat of the current room with that number (the cached seat's row).
        /// </summary>
        private Seat GetSeatFromDbByNumber(CoCoSEntities ctx, int seatNumber)
        {
            // Number to Id goes through the cache, so a stored seat that the cached synoptic lacks
            // is not found.
            var seatId = GetSeatBySeatNumber(seatNumber)?.Id;
            return seatId == null ? null : ctx.RoomNodeSet.OfType<Seat>().FirstOrDefault(s => s.Id == seatId);
        }

        /// <summary>
        /// Stores ByPass priority for a chairman seat and Normal for any other, saving through
        /// SaveChangesWithRetry(3). It then copies the new priority to the cached seat and to the
        /// seat held by Dealer.LoginData, so the database, the cache and the login data agree.
        /// Errors are logged and swallowed, and a seat number missing from the cache changes
        /// nothing.
        /// </summary>
        public void SeatPropertyChanged(int seatNumber, bool isChairman)
        {
            try
            {


                using (var ctx = new CoCoSEntities())
                {
                    var seat = GetSeatFromDbByNumber(ctx, seatNumber);
                    if (seat is not null)
                    {
                        seat.SpeakPriority = isChairman ? (int)SeatUnitSpeakPriority.ByPass : (int)SeatUnitSpeakPriority.Normal;
                        ctx.SaveChangesWithRetry(3);
                        GetSeatBySeatNumber(seatNumber)?.ChangeSpeakPriority(seat.SpeakPriority);
                        Dealer.LoginData.FetchSeat(seatNumber)?.ChangeSpeakPriority(seat.SpeakPriority);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Refreshes the cached seats from two services. The room configuration, whose node Id is
        /// matched against the seat Number, supplies the enabled capabilities, and the discussion
        /// service supplies each seat's role and thus its priority. Only cached seats change, not
        /// the database. Any exception, including a missing synoptic cache or SingleOrDefault
        /// finding duplicates, is logged as a warning and leaves the remaining seats unprocessed.
        /// </summary>
        public void UpdateSeatProperties()
        {
            try
            {
                var currentRoom = Service<Services.RoomConfiguration.IRoomConfigurationService>.Use(service => service.GetRoom());
                var priorityStates = Service<IDiscussionService>.Use(service => service.GetSeatPriorities());

                foreach (var seat in CurrentSeats)
                {
                    var roomNode = currentRoom.Nodes.SingleOrDefault(s => s.Id == seat.Number);
                    if (roomNode is not null)
                    {
                        seat.SetCapabilities(roomNode.Capabilities.Where(c => c.IsEnabled)
                                                                  .Select(c => c.Type.Translate<SeatCapability>()).ToArray());
                    }
                    // A seat with no Number is matched as seat id 0.
                    var priorityState = priorityStates.SingleOrDefault(s => s.SeatId == (seat.Number ?? 0));

                    if (priorityState is not null)
                    {
                        // The delegate role maps to priority 1, and every other role maps to 10. The role
                        // name is parsed into SeatRoleType ignoring case.
                        seat.SpeakPriority = priorityState.Role == SolnoRia.ClientFramework.Services.Discussion.SeatRoleType.Delegate ? (int)SeatUnitSpeakPriority.Normal : (int)SeatUnitSpeakPriority.ByPass;
                        seat.SeatRole = (SeatRoleType)Enum.Parse(typeof(SeatRoleType), priorityState.Role.ToString(), true);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Warn(ex);
            }
        }

        public void SeatRoleChanged(int seatNr, string role)
        {
            // An unknown seat number returns without any change, and the role string is parsed
            // ignoring case.
            var seat = GetSeatBySeatNumber(seatNr);

            if (seat is null)
            {
                return;
            }

            var pr = SeatRoleType.Delegate.ToString();
            // Role "Delegate" in any case gives priority 1, and every other role gives 10. This
            // applies only to the cached seat, not to the database.
            seat.SpeakPriority = pr.Equals(role, StringComparison.InvariantCultureIgnoreCase) ? (int)SeatUnitSpeakPriority.Normal : (int)SeatUnitSpeakPriority.ByPass;
            seat.SeatRole = (SeatRoleType)Enum.Parse(typeof(SeatRoleType), role, true);
        }

        /// <summary>
        /// Handles a unit status report, and only a change matters. An offline report for a cached
        /// unit not marked offline sets its state to Active and runs UnitStateBroken; an online
        /// report for a unit marked offline sets it to Resolved and runs UnitStateOk. A report that
        /// matches the cached IsOffline does nothing. The cached unit is updated before the handler
        /// runs, and a unit missing from the cache is only logged.
        /// </summary>
        public void UnitStateUpdated(UnitDetail message)
        {
            var unit = GetUnitFromCache(message.SystemUnitId);
            if (unit is not null)
            {
                if (message.IsOffline)
                {
                    if (!unit.IsOffline)
                    {
                        unit.UpdateUnitState(FaultState.Active);
                        // The unit type comes from the letters in the unit's capability string,
                        // not from its class.
                        UnitStateBroken(unit, CheckUnitType(unit.UnitCapabilitiesInfo), message.BatteryState, message.Snr, message.PacketLoss);
                    }
                }
                else
                {
                    if (unit.IsOffline)
                    {
                        unit.UpdateUnitState(FaultState.Resolved);
                        UnitStateOk(unit, CheckUnitType(unit.UnitCapabilitiesInfo), message.BatteryState, message.Snr, message.PacketLoss);
                    }
                }
            }
            else
            {
                _logger.Warn($"Unit {message.SystemUnitId} not found, State = {message.Status}");
            }
        }

        /// <summary>
        /// Recomputes the flag by comparing the central unit's list with the database, and logs a
        /// warning when they differ.
        /// </summary>
        public void UpdateInitializationListState()
        {
            IsInitializationListSynced = IsInitializationListSynchronized();
            if (!IsInitializationListSynced)
            {
                _logger.Warn("Initialization list is not the same in CoCon DB and ERS");
            }
        }

        /// <summary>
        /// Compares the units reported by the central unit with the ActiveRoom units in the
        /// database, leaving out SystemUnitId 0 on both sides. If the counts differ, the result is
        /// false and each id found on only one side is logged; for example, database {1, 2, 3}
        /// against {1, 2} logs unit 3 as missing from the central unit. If the counts match, each
        /// reported unit must exist in the database with the same serial number. An exception is
        /// logged and leaves the result as computed so far, which is true if no mismatch was found
        /// yet.
        /// </summary>
        private bool IsInitializationListSynchronized()
        {
            bool isSync = true;
            try
            {
                var initList = Dealer.NotifyToSystem.GetUnitsFromCu(false).Where(o => o.SystemUnitId != 0).ToList();

                using (var ctx = new EfUnitOfWork())
                {
                    ctx.Context.ContextOptions.LazyLoadingEnabled = true;
                    var dbList = ctx.Context.UnitSet.Where(o => o.RoomId == ActiveRoom && o.SystemUnitId != 0).ToList();

                    if (dbList.Count != initList.Count)
                    {
                        isSync = false;
                        foreach (var systemUintId in dbList.Select(u => u.SystemUnitId).Except(initList.Select(u => u.SystemUnitId)))
                        {
                            var unit = dbList.Single(u => u.SystemUnitId == systemUintId);
                            _logger.Warn(string.Format("unit {0}, {1} not found in center unit", unit.SystemUnitId, unit.SystemUnitType));
                        }
                        foreach (var systemUintId in initList.Select(u => u.SystemUnitId).Except(dbList.Select(u => u.SystemUnitId)))
                        {
                            var unit = initList.Single(u => u.SystemUnitId == systemUintId);
                            _logger.Warn(string.Format("unit {0}, {1} not found in database", unit.SystemUnitId, unit.SystemUnitType));
                        }
                    }
                    else
                    {
                        foreach (var initUnit in initList)
                        {
                            var unit = dbList.SingleOrDefault(o => o.SystemUnitId == initUnit.SystemUnitId);
                            if (unit is null)
                            {
                                _logger.Warn($"unit {initUnit.SystemUnitId} not found in database");
                                isSync = false;
                            }
                            else if (unit.SerialNumber != initUnit.SerialNumber)
                            {
                                _logger.Warn($"unit {initUnit.SystemUnitId} serial number is not match");
                                isSync = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }

            return isSync;
        }
        #endregion public
    }
}
