/*
 * Registers AutoMapper maps for room-configuration enums, seats and faults. The fault converter
 * picks a service fault subtype from the runtime type of the source fault. It then hands the fault
 * to a builder that copies the common fault fields plus that subtype's own fields. Enum fields
 * inside those builders are converted through TranslatorExtensions.Translate, which calls the
 * static Mapper. Those conversions therefore depend on the enum maps registered here being part of
 * the static configuration when a fault is mapped.
 */
using AutoMapper;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.Services.RoomConfiguration;
using SolnoRia.ClientFramework.Service;
using System.Linq;
using FaultType = SolnoRia.FaultType;
using Seat = SolnoRia.ClientFramework.EventPublisher.Seat;
using UnitState = SolnoRia.UnitState;
using UnitType = SolnoRia.ClientFramework.EventPublisher.UnitType;

namespace SolnoRia.ClientFramework.Mapping
{
    public class RoomConfigurationMappingProfile : Profile
    {
        public RoomConfigurationMappingProfile()
        {
            // Two SeatPriority enums from different namespaces both map to the one Discussion
            // SeatRoleType.
            CreateMap<Services.RoomConfiguration.SeatPriority, Services.Discussion.SeatRoleType>();
            CreateMap<Services.EventPublisher.SeatPriority, Services.Discussion.SeatRoleType>();
            // UnitState is aliased to SolnoRia.UnitState, so source and destination are the same
            // type; FaultType and FaultState below are the same case.
            CreateMap<UnitState, SolnoRia.UnitState>();
            // Seat here is the EventPublisher seat, through the alias above.
            CreateMap<Seat, Service.Seat>();
            // Registers the fault maps in this same constructor, so adding the profile brings them
            // in too.
            CreateFaultMapper();
        }

        private void CreateFaultMapper()
        {
            //Type maps
            CreateMap<FaultType, SolnoRia.FaultType>();
            CreateMap<SolnoRia.FaultState, SolnoRia.FaultState>();
            // Maps the EventPublisher unit type, through the alias, to the service unit type.
            CreateMap<UnitType, Service.UnitType>();

            //Property maps
            CreateMap<SolnoRia.Fault, Service.Fault>().ConvertUsing(
                (SolnoRia.Fault source, Service.Fault destination) =>
                {
                    // Chooses the service fault by the runtime type of the source. Each is check
                    // also matches subclasses, so the first test in this chain that fits wins, and
                    // a fault type derived from one already listed has to be tested before it. Any
                    // fault that no test matches, including the plain base type, falls to the last
                    // branch and keeps only the common fields.
                    if (source is SolnoRia.LinguaUnitFault)
                    {
                        return CreateLinguaUnitFault((SolnoRia.LinguaUnitFault)source);
                    }
                    else if (source is SolnoRia.MicUnitFault)
                    {
                        return CreateMicUnitFault((SolnoRia.MicUnitFault)source);
                    }
                    else if (source is SolnoRia.ChannelSelectorUnitFault)
                    {
                        return CreateChannelSelectorUnitFault((SolnoRia.ChannelSelectorUnitFault)source);
                    }
                    else if (source is SolnoRia.VideoInBoxUnitFault)
                    {
                        return CreateVideoInBoxUnitFault((SolnoRia.VideoInBoxUnitFault)source);
                    }
                    else if (source is SolnoRia.VideoOutBoxUnitFault)
                    {
                        return CreateVideoOutBoxUnitFault((SolnoRia.VideoOutBoxUnitFault)source);
                    }
                    else if (source is SolnoRia.NetworkExtensionUnitFault)
                    {
                        return CreateNetworkExtensionUnitFault((SolnoRia.NetworkExtensionUnitFault)source);
                    }
                    else if (source is SolnoRia.ConferenceUnitFault)
                    {
                        return CreateConferenceUnitFault((SolnoRia.ConferenceUnitFault)source);
                    }
                    else if (source is SolnoRia.ConferenceSystemConnectionFault)
                    {
                        return CreateConferenceSystemConnectionFault((SolnoRia.ConferenceSystemConnectionFault)source);
                    }
                    else if (source is SolnoRia.DatabaseConnectionFault)
                    {
                        return CreateDatabaseConnectionFault((SolnoRia.DatabaseConnectionFault)source);
                    }
                    else if (source is SolnoRia.ServerConnectionFault)
                    {
                        return CreteServerConnectionFault((SolnoRia.ServerConnectionFault)source);
                    }
                    else
                    {
                        // Fallback: common fields only, with Type and State converted through the
                        // static Mapper.
                        return new Service.Fault
                        {
                            Id = source.Id,
                            Description = source.Description,
                            Type = source.Type.Translate<SolnoRia.FaultType>(),
                            DateTimeOccurred = source.DateTimeOccurred,
                            DateTimeResolved = source.DateTimeResolved,
                            State = source.State.Translate<SolnoRia.FaultState>()
                        };
                    }
                });
        }

        /// <summary>
        /// Common fields plus unit identity and type, booth and desk order, and serial number. The
        /// same copying pattern is repeated for each subtype below, so a new common field must be
        /// added to every builder.
        /// </summary>
        private Service.LinguaUnitFault CreateLinguaUnitFault(SolnoRia.LinguaUnitFault fault)
        {
            return new Service.LinguaUnitFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
                UnitId = fault.UnitId,
                SystemUnitId = fault.SystemUnitId,
                unitType = fault.unitType.Translate<Service.UnitType>(),
                BoothOrder = fault.BoothOrder,
                DeskOrder = fault.DeskOrder,
                SerialNumber = fault.SerialNumber,
            };
        }

        /// <summary>
        /// Adds the seat number and the chairman flag to the unit fields.
        /// </summary>
        private Service.MicUnitFault CreateMicUnitFault(SolnoRia.MicUnitFault fault)
        {
            return new Service.MicUnitFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
                UnitId = fault.UnitId,
                SystemUnitId = fault.SystemUnitId,
                unitType = fault.unitType.Translate<Service.UnitType>(),
                SeatNumber = fault.SeatNumber,
                IsChairman = fault.IsChairman,
                SerialNumber = fault.SerialNumber
            };
        }

        /// <summary>
        /// Unit fields and serial number only, as in the video and network extension builders that
        /// follow.
        /// </summary>
        private Service.ChannelSelectorUnitFault CreateChannelSelectorUnitFault(SolnoRia.ChannelSelectorUnitFault fault)
        {
            return new Service.ChannelSelectorUnitFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
                UnitId = fault.UnitId,
                SystemUnitId = fault.SystemUnitId,
                unitType = fault.unitType.Translate<Service.UnitType>(),
                SerialNumber = fault.SerialNumber,
            };
        }

        private Service.VideoInBoxUnitFault CreateVideoInBoxUnitFault(SolnoRia.VideoInBoxUnitFault fault)
        {
            return new Service.VideoInBoxUnitFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
                UnitId = fault.UnitId,
                SystemUnitId = fault.SystemUnitId,
                unitType = fault.unitType.Translate<Service.UnitType>(),
                SerialNumber = fault.SerialNumber,
            };
        }

        private Service.VideoOutBoxUnitFault CreateVideoOutBoxUnitFault(SolnoRia.VideoOutBoxUnitFault fault)
        {
            return new Service.VideoOutBoxUnitFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
                UnitId = fault.UnitId,
                SystemUnitId = fault.SystemUnitId,
                unitType = fault.unitType.Translate<Service.UnitType>(),
                SerialNumber = fault.SerialNumber,
            };
        }

        private Service.NetworkExtensionUnitFault CreateNetworkExtensionUnitFault(SolnoRia.NetworkExtensionUnitFault fault)
        {
            return new Service.NetworkExtensionUnitFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
                UnitId = fault.UnitId,
                SystemUnitId = fault.SystemUnitId,
                unitType = fault.unitType.Translate<Service.UnitType>(),
                SerialNumber = fault.SerialNumber,
            };
        }

        /// <summary>
        /// Unit identity and type, but no serial number.
        /// </summary>
        private Service.ConferenceUnitFault CreateConferenceUnitFault(SolnoRia.ConferenceUnitFault fault)
        {
            return new Service.ConferenceUnitFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
                UnitId = fault.UnitId,
                SystemUnitId = fault.SystemUnitId,
                unitType = fault.unitType.Translate<Service.UnitType>()
            };
        }

        /// <summary>
        /// Connection faults carry only the common fields; the database and server builders below
        /// do the same.
        /// </summary>
        private Service.ConferenceSystemConnectionFault CreateConferenceSystemConnectionFault(SolnoRia.ConferenceSystemConnectionFault fault)
        {
            return new Service.ConferenceSystemConnectionFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
            };
        }

        private Service.DatabaseConnectionFault CreateDatabaseConnectionFault(SolnoRia.DatabaseConnectionFault fault)
        {
            return new Service.DatabaseConnectionFault
            {
                Id = fault.Id,
                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
            };
        }

        /// <summary>
        /// Builder for server connection faults, reached from the last specific branch of the
        /// converter.
        /// </summary>
        private Service.ServerConnectionFault CreteServerConnectionFault(SolnoRia.ServerConnectionFault fault)
        {
            return new Service.ServerConnectionFault
            {
                Id = fault.Id,

                Description = fault.Description,
                Type = fault.Type.Translate<SolnoRia.FaultType>(),
                DateTimeOccurred = fault.DateTimeOccurred,
                DateTimeResolved = fault.DateTimeResolved,
                State = fault.State.Translate<SolnoRia.FaultState>(),
            };
        }
    }

    public static class TranslatorExtensions
    {
        /// <summary>
        /// Routes through the static Mapper, so it relies on the static configuration holding the
        /// needed maps. Because the source is typed object, the map is chosen by its runtime type,
        /// and enum values are boxed on the way in.
        /// </summary>
        public static T Translate<T>(this object from)
        {
            return Mapper.Map<T>(from);
        }
    }
}
