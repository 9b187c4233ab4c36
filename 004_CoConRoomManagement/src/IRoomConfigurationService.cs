/*
 * WCF service contract for configuring one room: desk counts, seat priority, capability and
 * sensitivity, node placement in booths, default nameplate bytes, interface language, tab
 * visibility and the RoomConfiguration flags. Most operations return Task so clients can await
 * them, but SaveUnicosInterfaceLanguage and ChangeUnicosTabConfiguration return void. Several
 * signatures match command classes; for example, MoveNodeToBooth takes the same node, booth and
 * desk numbers as MoveNodeToBoothCommand.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement
{
    [ServiceContract]
    public interface IRoomConfigurationService
    {
        [OperationContract]
        Task ChangeDesksPerBooth(int desksPerBooth);

        [OperationContract]
        Task ChangeSeatPriority(int seatId, SeatPriority priority);

        [OperationContract]
        Task<Room> GetRoom();

        [OperationContract]
        Task MoveNodeToBooth(int nodeId, int booth, int desk);

        [OperationContract]
        Task RemoveNodeFromBooth(int nodeId);

        /// <summary>
        /// The nameplate travels as raw bytes; the contract fixes no format.
        /// </summary>
        [OperationContract]
        Task<byte[]> GetDefaultNameplate();

        [OperationContract]
        Task SaveDefaultNameplate(byte[] data);

        [OperationContract]
        Task RemoveDefaultNameplate();

        [OperationContract]
        Task<int> GetDesksPerBooth();

        [OperationContract]
        Task<ICollection<UnicosInterfaceLanguage>> GetUnicosInterfaceLanguages();

        [OperationContract]
        Task<UnicosInterfaceLanguage> GetSelectedUnicosInterfaceLanguage();

        /// <summary>
        /// Takes a language id, the same kind of value as UnicosInterfaceLanguage.Id.
        /// </summary>
        [OperationContract]
        void SaveUnicosInterfaceLanguage(int id);

        [OperationContract]
        Task<ICollection<UnicosTabConfiguration>> GetUnicosTabConfigurations();

        [OperationContract]
        void ChangeUnicosTabConfiguration(UnicosTabConfiguration c);

        /// <summary>
        /// This parameter is named nodeId, while SeatSensitivityOffset keys entries by SeatNumber.
        /// </summary>
        [OperationContract]
        Task ChangeSeatSensitivityOffset(int nodeId, int sensitivityOffset);

        [OperationContract]
        Task ChangeSeatCapability(int seatNumber, SeatCapability seatCapability, bool enabled);

        [OperationContract]
        Task<ICollection<SeatSensitivityOffset>> GetSeatSensitivityOffsets();

        [OperationContract]
        Task<RoomConfiguration> GetRoomConfiguration();

        [OperationContract]
        Task SaveRoomConfiguration(RoomConfiguration configuration);
    }
}
