/*
 * Offers room-configuration operations behind one service interface. Most changes, and the
 * desks-per-booth and room queries, are forwarded as MediatR commands and queries. Nameplate,
 * interface-language and tab settings go straight to ICoCoSService, mostly wrapped in Task.Run.
 * GetRoom instead assembles seats and booths from the two ERS modules through the translator.
 * Calls that need the database room id read it again from settings each time, and the room display
 * flags are updated by loading the room, changing it and sending it back.
 */
using System;
using CoCon.Interpretation;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using CoCon.AudioRouting;
using CoCon.RoomManagement.Commands;
using CoCon.RoomManagement.Models;
using SolnoRia.ClientFramework.Service;
using CoCon.Framework;
using CoCon.Framework.Extensions;
using CoCon.RoomManagement.Data;
using CoCon.RoomManagement.Queries;
using MediatR;
using ICoCoSService = SolnoRia.ClientFramework.Service.ICoCoSService;
using IRoomConfigurationService = CoCon.RoomManagement.IRoomConfigurationService;
using ISettingsProvider = CoCon.Framework.Legacy.ISettingsProvider;
using Room = CoCon.RoomManagement.Models.Room;
using UnicosInterfaceLanguage = CoCon.RoomManagement.Models.UnicosInterfaceLanguage;
using CoConTabConfiguration = SolnoRia.CoConTabConfiguration;
using CoConScreen = SolnoRia.CoConScreen;

namespace CoCon.RoomManagement
{
    /// <summary>
    /// this class is meant to be the only invocable service for room configuration related threads
    ///  it does not contain logic so service layer threads are unable to directly influence core's behavior
    /// </summary>
    [ServiceBehavior]
    public class RoomConfigurationService : IRoomConfigurationService
    {
        private readonly IMediator _mediator;
        private ICoCoSService _coconService;
        private ISettingsProvider _settingsProvider;
        public RoomConfigurationTranslator Translator { get; set; }
        protected InterpretationErsModule InterpretationModule { get; private set; }
        protected SeatControlErsModule SeatControlModule { get; private set; }
        protected IAudioRoutingService AudioRoutingService { get; private set; }

        /// <summary>
        /// Parsed on every access, so a changed setting takes effect on the next call. int.Parse
        /// throws if the setting is missing or is not an integer, and that exception reaches the
        /// calling operation.
        /// </summary>
        private int RoomId
        {
            get { return int.Parse(_settingsProvider.GetSetting("RoomId(DB)")); }
        }

        /// <summary>
        /// Only stores the collaborators; no call is made to any of them during construction.
        /// </summary>
        public RoomConfigurationService(SeatControlErsModule seatControlModule, InterpretationErsModule interpretationModule, RoomConfigurationTranslator translator, IAudioRoutingService audioRoutingService, ICoCoSService coconService, ISettingsProvider settingsProvider, IMediator mediator)
        {
            SeatControlModule = seatControlModule;
            AudioRoutingService = audioRoutingService;
            InterpretationModule = interpretationModule;
            Translator = translator;
            this._coconService = coconService;
            this._settingsProvider = settingsProvider;
            _mediator = mediator;
        }

        /// <summary>
        /// The value comes from whichever MediatR handler is registered for this query; the service
        /// adds no logic of its own.
        /// </summary>
        public async Task<int> GetDesksPerBooth()
        {
            return await _mediator.Send(new GetDesksPerBoothQuery());
        }

        public async Task ChangeDesksPerBooth(int desksPerBooth)
        {
            await _mediator.Send(new ChangeDesksPerBoothCommand(desksPerBooth));
        }

        public async Task ChangeSeatPriority(int seatId, SeatPriority priority)
        {
            await _mediator.Send(new ChangeSeatPriorityCommand(seatId, priority));
        }

        /// <summary>
        /// Does not use the RoomId setting. Seats are fetched first and then booths, one after the
        /// other, and both lists go to CreateRoom.
        /// </summary>
        public async Task<Room> GetRoom()
        {
            var translator = Translator;
            var list = await SeatControlModule.GetSeats();
            var booths = await InterpretationModule.GetBooths();
            return translator.CreateRoom(list, booths);
        }

        public async Task MoveNodeToBooth(int nodeId, int booth, int desk)
        {
            await _mediator.Send(new MoveNodeToBoothCommand(nodeId, booth, desk));
        }

        public async Task RemoveNodeFromBooth(int nodeId)
        {
            await _mediator.Send(new RemoveNodeFromBoothCommand(nodeId));
        }

        /// <summary>
        /// Task.Run moves the synchronous service call off the caller's thread. An empty array is
        /// returned when no room is found or it has no default nameplate.
        /// </summary>
        public async Task<byte[]> GetDefaultNameplate()
        {
            return await Task.Run(() =>
            {
                var room = _coconService.GetRoom(RoomId);
                return room?.DefaultNameplate == null ? new Byte[0] : room.DefaultNameplate.Data;
            });
        }

        public async Task SaveDefaultNameplate(byte[] data)
        {
            await Task.Run(() => _coconService.SetDefaultNameplate(data));
        }

        public async Task RemoveDefaultNameplate()
        {
            // Removing the nameplate is done by setting it to null.
            await Task.Run(() => _coconService.SetDefaultNameplate(null));
        }

        public async Task<ICollection<UnicosInterfaceLanguage>> GetUnicosInterfaceLanguages()
        {
            // ToList runs inside Task.Run, so both the service call and the mapping happen on the
            // worker thread.
            return await Task.Run(() => _coconService.GetUnicosInterfaceLanguages().Select(o => CreateUnicosInterfaceLanguage(o)).ToList());
        }

        public async Task<UnicosInterfaceLanguage> GetSelectedUnicosInterfaceLanguage()
        {
            return await Task.Run(() => CreateUnicosInterfaceLanguage(_coconService.GetUnicosInterfaceLanguage()));
        }

        /// <summary>
        /// Synchronous, unlike its neighbours: the service call blocks the calling thread.
        /// </summary>
        public void SaveUnicosInterfaceLanguage(int id)
        {
            _coconService.SetUnicosInterfaceLanguage(id);
        }

        private UnicosInterfaceLanguage CreateUnicosInterfaceLanguage(SolnoRia.DataAccess.Dto.Unicos.UnicosInterfaceLanguage data)
        {
            return new UnicosInterfaceLanguage { Id = data.Id, Name = data.Name };
        }

        public async Task<ICollection<UnicosTabConfiguration>> GetUnicosTabConfigurations()
        {
            return await Task.Run(() => _coconService.GetTabConfigurations().Select(t => CreateUnicosTabConfiguration(t)).ToList());
        }

        /// <summary>
        /// The screen value is converted through its member name, so CoConScreen and UnicosTab are
        /// matched by name, not by numeric value. The reverse mapping in
        /// ChangeUnicosTabConfiguration relies on the same matching.
        /// </summary>
        private UnicosTabConfiguration CreateUnicosTabConfiguration(CoConTabConfiguration t)
        {
            return new UnicosTabConfiguration
            {
                Tab = t.Screen.ToString().CastEnumerationValue<UnicosTab>(),
                Show = t.Show
            };
        }

        public void ChangeUnicosTabConfiguration(UnicosTabConfiguration c)
        {
            _coconService.SetTabConfiguration(new CoConTabConfiguration
            {
                Screen = c.Tab.ToString().CastEnumerationValue<CoConScreen>(),
                Show = c.Show
            });
        }

        /// <summary>
        /// The offset is written to the room store first and then applied to audio routing. If the
        /// audio call fails, the stored value has already changed.
        /// </summary>
        public async Task ChangeSeatSensitivityOffset(int nodeId, int sensitivityOffset)
        {
            _coconService.RoomSetSeatSensitivityOffset(RoomId, nodeId, sensitivityOffset);
            await AudioRoutingService.SetSensitivityOffset(nodeId, sensitivityOffset);
        }

        public async Task ChangeSeatCapability(int seatId, SeatCapability seatCapability, bool enabled)
        {
            await _mediator.Send(new ChangeSeatCapabilityCommand(seatId, seatCapability, enabled));
        }

        /// <summary>
        /// Any exception yields an empty list, so callers cannot tell a failure from a room with no
        /// seats. A seat without a number is reported with SeatNumber 0.
        /// </summary>
        public async Task<ICollection<SeatSensitivityOffset>> GetSeatSensitivityOffsets()
        {
            try
            {
                var data = await _coconService.GetSeatsInCurrentRoomAsync();
                return data.Select(x => new SeatSensitivityOffset
                {
                    SeatNumber = x.Number.GetValueOrDefault(),
                    SensitivityOffset = x.SensitivityOffset
                }).ToList();
            }
            catch
            {
                return new List<SeatSensitivityOffset>();
            }
        }

        /// <summary>
        /// Copies only the six list-visibility flags from the stored room and throws
        /// ApplicationException when the room id does not resolve.
        /// </summary>
        public async Task<RoomConfiguration> GetRoomConfiguration()
        {
            var room = await _mediator.Send(new GetRoomQuery(RoomId));
            if (room == null)
            {
                throw new ApplicationException("No room found");
            }

            return new RoomConfiguration
            {
                DelegateShowSpeakerList = room.DelegateShowSpeakerList,
                DelegateShowRequestList = room.DelegateShowRequestList,
                DelegateShowReplyList = room.DelegateShowReplyList,
                ChairpersonShowSpeakerList = room.ChairpersonShowSpeakerList,
                ChairpersonShowRequestList = room.ChairpersonShowRequestList,
                ChairpersonShowReplyList = room.ChairpersonShowReplyList,
            };
        }

        /// <summary>
        /// Loads the current room, overwrites only the six flags and sends the whole room back, so
        /// its other fields keep their loaded values. A false update result is turned into an
        /// ApplicationException.
        /// </summary>
        public async Task SaveRoomConfiguration(RoomConfiguration configuration)
        {
            var room = await _mediator.Send(new GetRoomQuery(RoomId));
            if (room == null)
            {
                throw new ApplicationException("No room found.");
            }

            room.DelegateShowSpeakerList = configuration.DelegateShowSpeakerList;
            room.DelegateShowRequestList = configuration.DelegateShowRequestList;
            room.DelegateShowReplyList = configuration.DelegateShowReplyList;
            room.ChairpersonShowSpeakerList = configuration.ChairpersonShowSpeakerList;
            room.ChairpersonShowRequestList = configuration.ChairpersonShowRequestList;
            room.ChairpersonShowReplyList = configuration.ChairpersonShowReplyList;

            var result = await _mediator.Send(new UpdateRoomCommand(room));
            if (!result)
            {
                throw new ApplicationException("Failed to update room configuration.");
            }            
        }
    }
}
