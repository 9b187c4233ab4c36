/*
 * Maps the room configuration service's capability enum onto the shared SeatCapability enum,
 * sending each of the eight listed capabilities to the value of the same name.
 */
using System.ComponentModel;

using ServerShared.Room;

using RoomConfigurationModel = SolnoRia.Processor.Services.RoomConfiguration;

namespace SolnoRia.Processor.Mapping
{
    using AutoMapper;

    public class RoomProfile : Profile
    {
        public RoomProfile()
        {
            this.CreateMap<RoomConfigurationModel.Capability, SeatCapability>()
                .ConvertUsing((value, _) =>
                {
                    switch (value)
                    {
                        case RoomConfigurationModel.Capability.AudioRouting:
                            return SeatCapability.AudioRouting;
                        case RoomConfigurationModel.Capability.Discussion:
                            return SeatCapability.Discussion;
                        case RoomConfigurationModel.Capability.Intercom:
                            return SeatCapability.Intercom;
                        case RoomConfigurationModel.Capability.Interpretation:
                            return SeatCapability.Interpretation;
                        case RoomConfigurationModel.Capability.Nameplate:
                            return SeatCapability.Nameplate;
                        case RoomConfigurationModel.Capability.Record:
                            return SeatCapability.Record;
                        case RoomConfigurationModel.Capability.Video:
                            return SeatCapability.Video;
                        case RoomConfigurationModel.Capability.Voting:
                            return SeatCapability.Voting;
                        default:
                            // Any capability outside the eight listed cases, such as a value added
                            // to the source enum later, makes the conversion throw instead of
                            // picking a default, so each new capability needs its own case here.
                            throw new InvalidEnumArgumentException("Unrecognized Capability");
                    }
                });
        }
    }
}
