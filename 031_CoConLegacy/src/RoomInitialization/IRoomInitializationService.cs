using CoCon.RoomManagement;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CoCon.Legacy.RoomInitialization
{
    /// <summary>
    /// Contract for defining hosted WCF Services
    /// </summary>
    [ServiceContract]
    public interface IRoomInitializationService
    {
        /// <summary>
        /// Not marked as an operation, so it is not exposed to service clients.
        /// </summary>
        bool IsServiceReady { get; }
        /// <summary>
        /// Returns list of units known to the system
        /// </summary>
        [OperationContract]
        ICollection<RoomManagement.Models.Unit> GetUnits();


        /// <summary>
        /// Loudspeaker volume is read and written as an integer through asynchronous operations.
        /// </summary>
        [OperationContract]
        System.Threading.Tasks.Task<int> GetLoudSpeakerVolume();

        [OperationContract]
        System.Threading.Tasks.Task SetLoudSpeakerVolume(int volume);
    }
}
