using System;
using System.Linq;
using SolnoRia.DataAccess;
using DataAccess = SolnoRia.DataAccess;
using RoomSynopticNode = SolnoRia.DataAccess.RoomSynopticNode;

namespace BelroVik.Synoptic.Infrastructure
{
    public partial class LegacyRoomSynopticRepository
    {
        /// <summary>
        /// Brings the master plan in line with the room the central unit reports: seats and booths it no longer has
        /// are deleted, the seats' units are set again, new seats and booths join the master, and every booth gets
        /// its desks' units. Nothing is saved here; the unit of work commits.
        /// </summary>
        private void UpdateLegacyRoomNodes(DataAccess.Room legacyRoom, DataAccess.RoomSynoptic master)
        {
            var room = RoomConfigurationService.GetRoom().Result;
            var seats = room.Nodes.OfType<CoCon.RoomManagement.Models.Seat>().ToList();
            var masterNodes = master.RoomNodes.Select(rn => rn.RoomNode).ToList();

            DeleteSeats(masterNodes.OfType<Seat>().Where(s => seats.All(n => n.Id != s.Number)).Select(s => s.Id).ToList());
            DeleteBooths(masterNodes.OfType<IBooth>().Where(b => room.Booths.All(n => n.Number != b.Order)).Select(b => b.Id).ToList());
            UpdateSeatUnits(master, room);

            foreach (var seat in seats.Where(n => !masterNodes.OfType<Seat>().Any(s => s.Number == n.Id)))
                AddMasterNode(master, CreateLegacySeat(legacyRoom, seat));

            foreach (var booth in room.Booths)
            {
                var legacyBooth = masterNodes.OfType<IBooth>().FirstOrDefault(b => b.Order == booth.Number);
                if (legacyBooth == null)
                {
                    legacyBooth = CreateLegacyBooth(booth);
                    AddMasterNode(master, legacyBooth);
                }
                else
                {
                    legacyBooth.IDeskUnits.Load();
                    legacyBooth.IDeskUnits.Clear();
                }
                UpdateBoothDesks(legacyRoom, legacyBooth, booth, room.Nodes);
            }
        }

        /// <summary>
        /// Places a node on the master plan with the sizes a new synoptic node has.
        /// </summary>
        private void AddMasterNode(DataAccess.RoomSynoptic master, RoomNode node)
        {
            Context.RoomSynopticNodeSet.AddObject(new RoomSynopticNode
            {
                Id = Guid.NewGuid(),
                RoomNode = node,
                RoomSynopticId = master.Id,
                SizeX = 60,
                SizeY = 60,
                NodeIdFontSize = 12,
                Label = node.Name,
                LabelLocation = Models.SynopticNodeLabelLocation.below.ToString(),
                LabelBackground = true.ToString(),
            });
        }
    }
}
