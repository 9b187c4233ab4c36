/*
 * Converts seat, booth and desk data from the ERS modules into RoomManagement model objects.
 * CreateRoom turns each seat into a Node, or into a Seat with a priority, and each booth into a
 * Booth with its desks. Capability names are mapped to enum values, and their properties are built
 * by a factory chosen by the mapped type. The event listener also uses CreateSeatPriority to
 * convert role changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoCon.Interpretation.Data;
using UnicosSeat = CoCon.RoomManagement.Data.UnicosSeat;
using UnicosSeatCapability = CoCon.RoomManagement.Data.UnicosSeatCapability;
using UnicosSeatProperty = CoCon.RoomManagement.Data.UnicosSeatProperty;
using CoCon.Framework;
using CoCon.Framework.Extensions;
using CoCon.RoomManagement.Data;
using CoCon.RoomManagement.Models;
using UnicosBooth = CoCon.Interpretation.Data.UnicosBooth;
using UnicosDesk = CoCon.Interpretation.Data.UnicosDesk;
using UnicosUnit = CoCon.RoomManagement.Data.UnicosUnit;

namespace CoCon.RoomManagement
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of conversions.
    /// </summary>
    public class RoomConfigurationTranslator
    {
        /// <summary>
        /// The negated All is true when at least one capability is named discussion, nameplate or
        /// voting. For example, caps {audio_routing, voting} give a Seat with a priority, while
        /// {audio_routing, video} give a plain Node. Every capability name must be known to
        /// CreateCapability, or the ArgumentException ends the whole conversion.
        /// </summary>
        public Node CreateNode(UnicosSeat seat, int SensitivityOffset)
        {
            var node = !seat.Caps.All(c => c.Name != "discussion" && c.Name != "nameplate" && c.Name != "voting") ? new Seat { Priority = CreateSeatPriority(seat.Props) } : new Node();

            node.Id = seat.Seat_id;
            // Each unit keeps its unit_id and serial in that order.
            node.Units = seat.Units.Select(x => new UnitInfo(x.unit_id, x.serial)).ToList();
            node.Capabilities = seat.Caps.Select(c => CreateNodeCapability(c)).ToList();
            return node;
        }

        /// <summary>
        /// The room name is the fixed text "ERS", whatever the input.
        /// </summary>
        public Room CreateRoom(List<UnicosSeat> seats, List<UnicosBooth> booths)
        {
            return new Room
            {
                Name = "ERS",
                Nodes = CreateNodes(seats),
                Booths = CreateBooths(booths)
            };
        }

        /// <summary>
        /// The role value is converted with CastEnumerationValue, so it must match a SeatPriority
        /// member.
        /// </summary>
        public SeatPriority CreateSeatPriority(UnicosSeatProperty property)
        {
            return property.Role.CastEnumerationValue<SeatPriority>();
        }

        /// <summary>
        /// Names must match exactly as written here, lowercase with underscores. Any other name
        /// throws, which aborts CreateNode and therefore CreateRoom.
        /// </summary>
        private static Models.Capability CreateCapability(string name)
        {
            switch (name)
            {
                case "audio_routing":
                    return Models.Capability.AudioRouting;
                case "discussion":
                    return Models.Capability.Discussion;
                case "video":
                    return Models.Capability.Video;
                case "interpretation":
                    return Models.Capability.Interpretation;
                case "intercom":
                    return Models.Capability.Intercom;
                case "record":
                    return Models.Capability.Record;
                case "nameplate":
                    return Models.Capability.Nameplate;
                case "voting":
                    return Models.Capability.Voting;
                default:
                    throw new ArgumentException("Unknown capability: " + name, name);
            }
        }

        private Booth CreateBooth(UnicosBooth unicosBooth)
        {
            return new Booth
            {
                Number = unicosBooth.Booth_id,
                Desks = unicosBooth.Desks.Select(CreateDesk).ToList()
            };
        }

        /// <summary>
        /// Booths keep the order of the input list.
        /// </summary>
        private List<Booth> CreateBooths(List<UnicosBooth> booths)
        {
            return booths.Select(CreateBooth).ToList();
        }

        private Desk CreateDesk(UnicosDesk unicosDesk)
        {
            return new Desk
            {
                Number = unicosDesk.Desk_id,
                Node = unicosDesk.Seat_id
            };
        }

        /// <summary>
        /// Because CreateNode takes two parameters, Select uses its indexed overload. CreateNode
        /// therefore receives each seat's list position as its second argument: 0 for the first
        /// seat, 1 for the second, and so on.
        /// </summary>
        private List<Node> CreateNodes(List<UnicosSeat> seats)
        {
            return seats.Select(CreateNode).ToList();
        }

        private NodeCapability CreateNodeCapability(UnicosSeatCapability capability)
        {
            var nodeCapability = new NodeCapability();
            nodeCapability.Type = CreateCapability(capability.Name);
            nodeCapability.IsEnabled = capability.Enabled;
            // Type must be set first because it decides which property factory handles the raw
            // properties.
            nodeCapability.property = CreateCapabilityProperty(nodeCapability.Type, capability.Properties);
            return nodeCapability;
        }

        /// <summary>
        /// Only AudioRouting and Video have their own factories; every other capability uses the
        /// default one. A new factory is created on each call.
        /// </summary>
        private NodeCapabilityProperty CreateCapabilityProperty(Models.Capability type, CapabilityProperty property)
        {
            switch (type)
            {
                case Models.Capability.AudioRouting:
                {
                    var factory = new AudioRoutingPropertyFactory();
                    return factory.GenerateCapabilityProperty(property);
                }
                case Models.Capability.Video:
                {
                    var factory = new VideoRoutingPropertyFactory();
                    return factory.GenerateCapabilityProperty(property);
                }
                default:
                {
                    var factory = new DefaultPropertyFactory();
                    return factory.GenerateCapabilityProperty(property);
                }
            }
        }
    }
}
