/*
 * Flattens a RoomSynoptic into a plain shape: its id, name and master flag, plus a list of seat
 * positions. The constructor walks the synoptic's room nodes sorted by node name and keeps only
 * those whose node is a Seat. For each one it records the coordinates as int, the label and the
 * seat number as text.
 */
using System.Collections.Generic;
using System.Linq;

namespace SolnoRia.DataAccess.Partial_extensions
{
    public class RoomNodeByAPI
    {
        public string SeatId { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public string Label { get; set; }
    }

    public class SynopticByApi
    {
        public int SynopticId { get; set; }
        public string SynopticName { get; set; }
        public bool IsMaster { get; set; }

        public List<RoomNodeByAPI> SynopticNode { get; set; }

        public SynopticByApi(RoomSynoptic roomSynoptic)
        {
            SynopticNode = new List<RoomNodeByAPI>();
            SynopticId = roomSynoptic.Id;
            SynopticName = roomSynoptic.Name;
            IsMaster = roomSynoptic.IsMasterSynoptic;

            // Nodes that are not seats are skipped, so SynopticNode can be shorter than RoomNodes
            // and is empty when the synoptic has no seats.
            foreach (var x in roomSynoptic.RoomNodes.OrderBy(x => x.RoomNode.Name))
            {
                var seat = x.RoomNode as Seat;
                if (seat != null)
                {
                    // A seat with no number gets SeatId "0". The int casts drop any fraction of X
                    // and Y, so 12.7 becomes 12.
                    SynopticNode.Add(new RoomNodeByAPI
                    {
                        X = (int)x.X,
                        Y = (int)x.Y,
                        Label = x.Label,
                        SeatId = seat.Number.GetValueOrDefault().ToString()
                    });
                }
            }
        }
    }
}
