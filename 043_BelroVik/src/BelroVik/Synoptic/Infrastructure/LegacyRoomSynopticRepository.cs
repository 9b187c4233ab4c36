/*
 * Maps the current room's synoptics between legacy entity rows and domain RoomSynoptic objects.
 * Each room has one master synoptic, found or created on demand, whose nodes point at the room's
 * seat and booth entities. Every other synoptic is a view whose nodes reuse the master's seat
 * entities, matched by seat number. Add stores only the header fields, while Update passes the
 * master to UpdateLegacyRoomNodes, copies the header and then rebuilds the view's nodes from the
 * master.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using SolnoRia.DataAccess;
using CoCon.RoomManagement;
using BelroVik.Synoptic.Application;
using BelroVik.Synoptic.Domain;
using CoCon.Framework.Connection;
using CoCon.Framework.Extensions;
using CoCon.Framework.Legacy;
using BelroVik.Synoptic.Models;
using System.Drawing;
using DataAccess = SolnoRia.DataAccess;
using RoomSynoptic = BelroVik.Synoptic.Domain.RoomSynoptic;
using RoomSynopticNode = SolnoRia.DataAccess.RoomSynopticNode;
using BackgroundImage = BelroVik.Synoptic.Models.BackgroundImage;
using EnumExtensions = CoCon.Framework.Connection.EnumExtensions;
using SynopticNodeLabelLocation = BelroVik.Synoptic.Models.SynopticNodeLabelLocation;

namespace BelroVik.Synoptic.Infrastructure
{
    public partial class LegacyRoomSynopticRepository : LegacyRepositoryBase, IRoomSynopticRepository
    {
        protected IRoomConfigurationService RoomConfigurationService { get; private set; }

        public LegacyRoomSynopticRepository(IRoomConfigurationService roomConfigurationService, IUnitOfWork unitOfWork, ISettingsProvider settingsProvider) : base(unitOfWork, settingsProvider)
        {
            RoomConfigurationService = roomConfigurationService;
        }

        /// <summary>
        /// ToList pulls the non-master rows into memory before mapping, because
        /// ToRoomSynopticDomain is ordinary C#. Any further LINQ on the result runs in memory, and
        /// each read of the property queries the database again.
        /// </summary>
        public IQueryable<RoomSynoptic> Query
        {
            get
            {
                var room = GetLegacyRoom();
                return Context
                    .RoomSynopticSet
                    .Where(rs => rs.RoomId == room.Id && !rs.IsMasterSynoptic)
                    .ToList()
                    .Select(ToRoomSynopticDomain)
                    .AsQueryable();
            }
        }

        /// <summary>
        /// GetMasterRoomSynoptic makes sure a master exists and supplies the room id. Only header,
        /// size, colour and background are stored; the domain nodes are not written, so a new view
        /// has none until Update runs.
        /// </summary>
        public RoomSynoptic Add(RoomSynoptic roomSynoptic)
        {
            var master = GetMasterRoomSynoptic();
            var legacySynoptic = new DataAccess.RoomSynoptic {RoomId = master.RoomId, IsMasterSynoptic = false};
            CopyRoomSynopticProperties(roomSynoptic, legacySynoptic);
            Context.RoomSynopticSet.AddObject(legacySynoptic);
            Context.SaveChanges();
            return ToRoomSynopticDomain(legacySynoptic);
        }

        public void Delete(int id)
        {
            // Single throws if no synoptic has this id.
            var synoptic = GetLegacyRoomSynoptic(id);
            DeleteLegacyRoomSynopticNodes(id);
            Context.RoomSynopticSet.DeleteObject(synoptic);
            // Query reads the database, where the pending deletion is not yet applied, so the
            // deleted id is excluded explicitly. When no other view remains, the master's seats
            // and all their synoptic nodes are deleted too.
            if (!Query.Any(o => o.Id != id))
            {
                var master = GetMasterRoomSynoptic();
                DeleteSeats(master.RoomNodes.Select(o => o.RoomNode).OfType<DataAccess.Seat>().Select(o => o.Id).ToList());
            }
        }

        public RoomSynoptic Get(int id)
        {
            return ToRoomSynopticDomain(GetLegacyRoomSynoptic(id));
        }

        public RoomSynoptic Update(RoomSynoptic roomSynoptic)
        {
            var synoptic = GetLegacyRoomSynoptic(roomSynoptic.Id);
            var master = GetMasterRoomSynoptic();
            var room = GetLegacyRoom();
            // This runs before the nodes are rebuilt, so CreateLegacyRoomSynopticNodes reads
            // master.RoomNodes in whatever state it leaves them. The old view nodes are then
            // deleted and new ones created.
            UpdateLegacyRoomNodes(room, master);
            CopyRoomSynopticProperties(roomSynoptic, synoptic);
            DeleteLegacyRoomSynopticNodes(roomSynoptic.Id);
            CreateLegacyRoomSynopticNodes(roomSynoptic, master);
            return Get(roomSynoptic.Id);
        }

        /// <summary>
        /// Never returns null: a missing master is created and saved.
        /// </summary>
        private DataAccess.RoomSynoptic GetMasterRoomSynoptic()
        {
            var room = GetLegacyRoom();
            return FindMasterRoomSynoptic(room) ?? CreateMasterRoomSynoptic(room);
        }

        private DataAccess.RoomSynoptic FindMasterRoomSynoptic(DataAccess.Room legacyRoom)
        {
            // SingleOrDefault throws when a room has more than one master row.
            var master = Context
                .RoomSynopticSet
                .Include("RoomNodes")
                .Include("RoomNodes.RoomNode")
                .SingleOrDefault(rs => rs.RoomId == legacyRoom.Id && rs.IsMasterSynoptic);

            // Seat units are not covered by the Include paths, so each seat's Units collection is
            // loaded explicitly.
            if (master != null && master.RoomNodes != null && master.RoomNodes.Count > 0)
            {
                foreach (var roomNode in master.RoomNodes)
                {
                    var seat = roomNode.RoomNode as Seat;

                    if (seat != null)
                        seat.Units.Load();
                }
            }

            return master;
        }

        private DataAccess.RoomSynoptic CreateMasterRoomSynoptic(DataAccess.Room legacyRoom)
        {
            var master = new DataAccess.RoomSynoptic
            {
                RoomId = legacyRoom.Id,
                IsMasterSynoptic = true,
                Name = "ERS Master",
                Description = "Master room synoptic generated by ERS room server"
            };
            Context.RoomSynopticSet.AddObject(master);
            // Saved at once because FindMasterRoomSynoptic queries the database; an unsaved master
            // would not be found, and a second one would be created.
            Context.SaveChanges();
            return master;
        }

        /// <summary>
        /// Each seat's synoptic nodes, in the master and every view, are detached and deleted
        /// before the seat, so no node is left pointing at a deleted seat. ToList takes a snapshot
        /// because DeleteObject changes the collection during the loop.
        /// </summary>
        private void DeleteSeats(List<Guid> seats)
        {
            foreach (var seat in Context.RoomNodeSet.OfType<Seat>().Where(x => seats.Contains(x.Id)).ToList())
            {
                seat.RoomSynopticNodes.Load();
                foreach (var synopticNode in seat.RoomSynopticNodes.ToList())
                {
                    synopticNode.RoomNode = null;
                    synopticNode.RoomSynoptic = null;
                    Context.RoomSynopticNodeSet.DeleteObject(synopticNode);
                }

                Context.RoomNodeSet.DeleteObject(seat);
            }
        }

        /// <summary>
        /// Works like DeleteSeats, but first clears the booth's desk unit links; the units
        /// themselves are only detached, not deleted.
        /// </summary>
        private void DeleteBooths(List<Guid> booths)
        {
            foreach (var booth in Context.RoomNodeSet.OfType<IBooth>().Where(o => booths.Contains(o.Id)).ToList())
            {
                booth.RoomSynopticNodes.Load();
                booth.IDeskUnits.Load();
                booth.IDeskUnits.Clear();
                foreach (var synopticNode in booth.RoomSynopticNodes.ToList())
                {
                    synopticNode.RoomNode = null;
                    synopticNode.RoomSynoptic = null;
                    Context.RoomSynopticNodeSet.DeleteObject(synopticNode);
                }

                Context.RoomNodeSet.DeleteObject(booth);
            }
        }

        /// <summary>
        /// For each desk, the room node with the desk's node id is looked up and each of its units
        /// that exists as a desk unit in this room is linked to the booth. The unit's Order becomes
        /// the desk number, so desk 3 gives order 3 to every unit it holds. Each desk's Node must
        /// match an entry in nodes, because the lookup result is used without a null check.
        /// </summary>
        private void UpdateBoothDesks(DataAccess.Room legacyRoom, IBooth legacyBooth, CoCon.RoomManagement.Models.Booth booth, ICollection<CoCon.RoomManagement.Models.Node> nodes)
        {
            foreach (var desk in booth.Desks)
            {
                foreach (var deskInfo in nodes.FirstOrDefault(x => x.Id == desk.Node).Units)
                {
                    IDeskUnit deskUnit = Context
                        .UnitSet
                        .OfType<IDeskUnit>()
                        .FirstOrDefault(u => u.SystemUnitId == deskInfo.Id && u.RoomId == legacyRoom.Id);

                    if (deskUnit != null)
                    {
                        deskUnit.Order = desk.Number;
                        legacyBooth.IDeskUnits.Add(deskUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Relinks units for each seat node of the master. The seat's Number is matched against
        /// room node ids, so it must be set. For example, seat 5 with room node 5 holding units 40
        /// and 41 gets the room's non-desk units with those system ids, and Clear drops its earlier
        /// links. Desk units are left out because they belong to booths.
        /// </summary>
        public void UpdateSeatUnits(DataAccess.RoomSynoptic master, CoCon.RoomManagement.Models.Room room)
        {
            var roomUnits = Context.UnitSet.Where(u => u.RoomId == master.RoomId).ToList();
            foreach (var node in Context.RoomSynopticNodeSet.Include("RoomNode").Where(rsn => rsn.RoomSynopticId == master.Id).ToList())
            {
                var seat = node.RoomNode as Seat;
                if (seat != null)
                {
                    seat.Units.Clear();
                    var roomNode = room.Nodes.SingleOrDefault(n => n.Id == seat.Number.Value);
                    if (roomNode != null)
                    {
                        foreach (var unitInfo in roomNode.Units)
                        {
                            var unit = roomUnits.SingleOrDefault(u => u.SystemUnitId == unitInfo.Id && !(u is IDeskUnit));
                            if (unit != null)
                            {
                                seat.Units.Add(unit);
                            }
                        }
                    }
                }
            }
        }

        private DataAccess.RoomSynoptic GetLegacyRoomSynoptic(int id)
        {
            // Single throws if the id does not exist. The image data is included so
            // CopyRoomSynopticProperties can reuse that row.
            return Context.RoomSynopticSet.Include("RoomNodes").Include("RoomNodes.RoomNode").Include("BackgroundImageData").Single(rs => rs.Id == id);
        }

        private void CopyRoomSynopticProperties(RoomSynoptic roomSynoptic, DataAccess.RoomSynoptic legacyRoomSynoptic)
        {
            legacyRoomSynoptic.Name = roomSynoptic.Name;
            legacyRoomSynoptic.Description = roomSynoptic.Description;
            legacyRoomSynoptic.SynopticSizeX = roomSynoptic.Width;
            legacyRoomSynoptic.SynopticSizeY = roomSynoptic.Height;
            // The colour is stored as the HTML text from ColorTranslator.ToHtml.
            legacyRoomSynoptic.BackgroundColor = ColorTranslator.ToHtml(roomSynoptic.BackgroundColor);
            // When image bytes are present, an existing BinaryData row is overwritten in place,
            // otherwise a new one is made. The early return skips the clearing below.
            if (roomSynoptic.BackgroundImage != null && roomSynoptic.BackgroundImage.Data != null)
            {
                BinaryData backgroundImage;

                if (legacyRoomSynoptic.BackgroundImageData == null)
                {
                    backgroundImage = new BinaryData
                    {
                        Data = roomSynoptic.BackgroundImage.Data,
                        Type = "[png]"
                    };
                }
                else
                {
                    backgroundImage = legacyRoomSynoptic.BackgroundImageData;
                    backgroundImage.Data = roomSynoptic.BackgroundImage.Data;
                }

                legacyRoomSynoptic.BackgroundImagePath = "[Database]";
                legacyRoomSynoptic.BackgroundImageData = backgroundImage;
                legacyRoomSynoptic.BackgroundImageSizeX = roomSynoptic.BackgroundImage.Width;
                legacyRoomSynoptic.BackgroundImageSizeY = roomSynoptic.BackgroundImage.Height;
                legacyRoomSynoptic.BackgroundImageOffsetX = roomSynoptic.BackgroundImage.HorizontalOffset;
                legacyRoomSynoptic.BackgroundImageOffsetY = roomSynoptic.BackgroundImage.VerticalOffset;
                return;
            }

            // Clear the image.
            if (legacyRoomSynoptic.BackgroundImageData != null)
                legacyRoomSynoptic.BackgroundImageData.Data = new byte[0];

            // The image row is kept with empty bytes rather than removed. ToRoomSynopticDomain
            // therefore still returns a BackgroundImage, with zero-length Data and zero size and
            // offsets.
            legacyRoomSynoptic.BackgroundImagePath = null;
            legacyRoomSynoptic.BackgroundImageSizeX = 0;
            legacyRoomSynoptic.BackgroundImageSizeY = 0;
            legacyRoomSynoptic.BackgroundImageOffsetX = 0;
            legacyRoomSynoptic.BackgroundImageOffsetY = 0;
        }

        /// <summary>
        /// For example, master seats 1, 2 and 3 with domain nodes 2 and 7 give one stored node,
        /// pointing at the master's seat 2 entity; node 7 is dropped. SingleOrDefault throws if two
        /// domain nodes share a NodeId.
        /// </summary>
        private void CreateLegacyRoomSynopticNodes(RoomSynoptic roomSynoptic, DataAccess.RoomSynoptic master)
        {
            // Create nodes from master synoptic.
            foreach (var roomNode in master.RoomNodes.Select(rn => rn.RoomNode))
            {
                var seat = roomNode as Seat;
                if (seat?.Number != null)
                {
                    var node = roomSynoptic.Nodes.SingleOrDefault(n => n.NodeId == seat.Number.Value);
                    // Can be null, if NodeId of master isn't included in the new synoptic.
                    if (node != null)
                    {
                        // LabelLocation is stored as the enum member name, which
                        // ToRoomSynopticDomain parses back. LabelBackground is always the string
                        // form of true.
                        Context.RoomSynopticNodeSet.AddObject(new RoomSynopticNode
                        {
                            Id = Guid.NewGuid(),
                            RoomNode = roomNode,
                            RoomSynopticId = roomSynoptic.Id,
                            X = node.X,
                            Y = node.Y,
                            SizeX = node.Width,
                            SizeY = node.Height,
                            LabelFontSize = node.LabelFontSize,
                            LabelLocation = node.LabelLocation.ToString(),
                            NodeIdFontSize = node.NodeIdFontSize,
                            Label = node.Label,
                            LabelBackground = true.ToString(),
                        });
                    }
                }
            }
        }

        private void DeleteLegacyRoomSynopticNodes(int id)
        {
            // The query reads saved rows only, so nodes that exist only as pending additions in
            // the context are not deleted.
            foreach (var node in Context.RoomSynopticNodeSet.Where(rsn => rsn.RoomSynopticId == id))
            {
                Context.RoomSynopticNodeSet.DeleteObject(node);
            }
        }

        /// <summary>
        /// Missing sizes default to 800 by 600, a missing label font size to 12, and an unparsable
        /// label location to below. The int casts truncate, so X 120.9 becomes 120. Only seat nodes
        /// are mapped, with the seat number as NodeId.
        /// </summary>
        private static RoomSynoptic ToRoomSynopticDomain(DataAccess.RoomSynoptic rs)
        {
            var synoptic = new Models.RoomSynoptic
            {
                Id = rs.Id,
                Name = rs.Name,
                Description = rs.Description,
                Width = (int) (rs.SynopticSizeX ?? 800),
                Height = (int) (rs.SynopticSizeY ?? 600),
                Nodes = rs.RoomNodes.Where(rn => rn.RoomNode is Seat).Select(rsn => new Models.RoomSynopticNode
                {
                    NodeId = ((Seat) rsn.RoomNode).Number.Value,
                    X = (int) rsn.X,
                    Y = (int) rsn.Y,
                    Width = (int) rsn.SizeX,
                    Height = (int) rsn.SizeY,
                    Label = rsn.Label,
                    LabelFontSize = (int) (rsn.LabelFontSize ?? 12),
                    NodeIdFontSize = rsn.NodeIdFontSize,
                    LabelLocation = EnumExtensions.Parse(rsn.LabelLocation, SynopticNodeLabelLocation.below),
                }).ToList(),
                BackgroundColor = rs.BackgroundColor
            };

            // Any BinaryData row yields a BackgroundImage, including one whose bytes were emptied.
            if (rs.BackgroundImageData != null)
            {
                synoptic.BackgroundImage = new BackgroundImage
                {
                    Data = rs.BackgroundImageData.Data,
                    Height = rs.BackgroundImageSizeY,
                    Width = rs.BackgroundImageSizeX,
                    HorizontalOffset = rs.BackgroundImageOffsetX,
                    VerticalOffset = rs.BackgroundImageOffsetY
                };
            }

            return synoptic.Translate<RoomSynoptic>();
        }

        /// <summary>
        /// The new seat is not added to RoomNodeSet here. A chairman gets speak priority 10 and any
        /// other seat gets 1. Unit ids with no unit in this room are skipped.
        /// </summary>
        private Seat CreateLegacySeat(DataAccess.Room legacyRoom, CoCon.RoomManagement.Models.Seat seat)
        {
            var legacySeat = new Seat();
            legacySeat.Id = Guid.NewGuid();
            legacySeat.Number = seat.Id;
            legacySeat.Name = $"Seat {seat.Id}";
            legacySeat.SpeakPriority = seat.Priority == CoCon.RoomManagement.Models.SeatPriority.Chairman ? 10 : 1;
            legacySeat.Units = new EntityCollection<Unit>();
            foreach (var unit in seat.Units)
            {
                Unit legacyUnit = Context.UnitSet.FirstOrDefault(u => u.SystemUnitId == unit.Id && u.RoomId == legacyRoom.Id);
                if (legacyUnit != null)
                    legacySeat.Units.Add(legacyUnit);
            }
            return legacySeat;
        }

        /// <summary>
        /// The booth is not added to RoomNodeSet here; its number becomes both Order and part of
        /// the name.
        /// </summary>
        private IBooth CreateLegacyBooth(CoCon.RoomManagement.Models.Booth booth)
        {
            var legacyBooth = new DataAccess.IBooth();
            legacyBooth.Id = Guid.NewGuid();
            legacyBooth.Order = booth.Number;
            legacyBooth.Name = $"Booth {booth.Number}";
            return legacyBooth;
        }
        
        public string GetRoomName()
        {
            return GetLegacyRoom().Name;
        }

        public void UpdateMasterSynoptic()
        {
            var room = GetLegacyRoom();
            // Creates the master first if it is missing, so UpdateLegacyRoomNodes always gets one.
            var master = GetMasterRoomSynoptic();
            UpdateLegacyRoomNodes(room, master);
        }
    }
}
