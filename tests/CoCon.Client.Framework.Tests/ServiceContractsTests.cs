/*
 * Checks wire compatibility: the room service's own objects are written with
 * DataContractSerializer and then read back as the client's generated contract types. RoundTrip
 * writes with the service type, plus any known types, and reads with the client type. The tests
 * cover a room with an audio routing capability, three interpretation events sent as their base
 * type, and every UnitCapability value against four client enums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.Framework.WCF;
using CoCon.Interpretation.Events;
using CoCon.Interpretation.Models;
using CoCon.RoomManagement.Data;
using CoCon.RoomManagement.Models;
using Xunit;
using Svc = CoCon.Client.Framework.Services;

namespace CoCon.Client.Framework.Tests
{
    /// <summary>The room service's own objects, written by DataContractSerializer and read by the clients' contracts.</summary>
    public class ServiceContractsTests
    {
        /// <summary>
        /// Only the writer gets known types; the reader is built from the read type alone.
        /// </summary>
        private static object RoundTrip(Type sentType, object sent, Type readType, IEnumerable<Type> knownTypes = null)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractSerializer(sentType, knownTypes).WriteObject(stream, sent);
                // The stream is rewound so that reading starts at the written data.
                stream.Position = 0;
                return new DataContractSerializer(readType).ReadObject(stream);
            }
        }

        [Fact]
        public void GetRoom_ReadsTheAuxInputsAndOutputsOf004()
        {
            // The factory builds the capability property from the unit's inputs and outputs, which
            // are given with their unit type names.
            var property = new AudioRoutingPropertyFactory().GenerateCapabilityProperty(new CapabilityProperty
            {
                Inputs = new List<UnicosInput> { new UnicosInput { Type = "aux_bal", Channel = 2 }, new UnicosInput { Type = "aux_unbal" } },
                Outputs = new List<UnicosOutput> { new UnicosOutput { Type = "aux_unbal" }, new UnicosOutput { Type = "aux_bal" } }
            });
            var capability = new NodeCapability { Type = Capability.AudioRouting, IsEnabled = true, property = property };
            var room = new Room { Name = "Room", Nodes = new List<Node> { new Seat { Id = 1, Capabilities = new List<NodeCapability> { capability } } } };

            var read = (Svc.RoomConfiguration.RoomConfiguration.Room)RoundTrip(typeof(Room), room, typeof(Svc.RoomConfiguration.RoomConfiguration.Room));

            var readProperty = read.Nodes.OfType<Svc.RoomConfiguration.RoomConfiguration.Seat>().Single().Capabilities.Single().property;
            // "aux_bal" with channel 2 reads as BalancedAux:2; "aux_unbal" without a channel reads
            // as UnbalancedAux with the default 0.
            Assert.Equal(new[] { "BalancedAux:2", "UnbalancedAux:0" },
                readProperty.Inputs.Cast<Svc.RoomConfiguration.RoomConfiguration.AudioInputProperty>().Select(i => $"{i.Type}:{i.Channel}"));
            Assert.Equal(new[] { "UnbalancedAux", "BalancedAux" },
                readProperty.Outputs.Cast<Svc.RoomConfiguration.RoomConfiguration.AudioOutputProperty>().Select(o => o.Type.ToString()));
        }

        [Fact]
        public void EventPublisher_ReadsTheInterpretationEventsOf009()
        {
            // KnownTypesAssemblies is static, so this assignment stays in force for later code in
            // the same process; GetKnownTypes collects its types from the interpretation events'
            // assembly.
            ServiceKnownTypesProvider.KnownTypesAssemblies = new[] { typeof(DeskEvent).Assembly };
            var knownTypes = ServiceKnownTypesProvider.GetKnownTypes(null);
            ApplicationEvent[] sent =
            {
                new ActiveConfigurationChanged { RoomId = "room", ConfigurationId = "config" },
                new DeskActiveOutputChannelChanged { RoomId = "room", Booth = 2, Desk = 3, Relay = 4, Channel = 5 },
                new ChannelListenersUpdated { RoomId = "room", Listeners = new List<ChannelListeners> { new ChannelListeners { Channel = 1, Listeners = 7 } } },
            };

            // Each event is written as the base ApplicationEvent and read as the client's base
            // type; the IsType checks below show that the derived type survived the round trip.
            var read = sent.Select(e => RoundTrip(typeof(ApplicationEvent), e, typeof(Svc.EventPublisher.ApplicationEvent), knownTypes)).ToArray();

            var configuration = Assert.IsType<Svc.EventPublisher.ActiveConfigurationChanged>(read[0]);
            Assert.Equal("room/config", $"{configuration.RoomId}/{configuration.ConfigurationId}");
            var desk = Assert.IsType<Svc.EventPublisher.DeskActiveOutputChannelChanged>(read[1]);
            Assert.Equal("room/2/3/4/5", $"{desk.RoomId}/{desk.Booth}/{desk.Desk}/{desk.Relay}/{desk.Channel}");
            var listeners = Assert.IsType<Svc.EventPublisher.ChannelListenersUpdated>(read[2]).Listeners.Single();
            Assert.Equal("1/7", $"{listeners.Channel}/{listeners.Listeners}");
        }

        [Theory]
        [InlineData(typeof(Svc.RoomConfiguration.RoomInitialization.UnitCapability[]))]
        [InlineData(typeof(Svc.EventPublisher.UnitCapability[]))]
        [InlineData(typeof(Svc.SystemHealth.UnitCapability[]))]
        [InlineData(typeof(SolnoRia.ClientFramework.Services.EventPublisher.UnitCapability[]))]
        public void UnitCapabilities_ReadEveryCapabilityThat031Reports(Type clientCapabilities)
        {
            // Every value of the service's UnitCapability enum is sent.
            var sent = Enum.GetValues(typeof(UnitCapability)).Cast<UnitCapability>().ToArray();

            var read = (Array)RoundTrip(typeof(UnitCapability[]), sent, clientCapabilities);

            // Values are compared by name and in order, so each client enum needs a member with
            // the same name for every value the service sends.
            Assert.Equal(sent.Select(c => c.ToString()), read.Cast<object>().Select(c => c.ToString()));
        }
    }
}
