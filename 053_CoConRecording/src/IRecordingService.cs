/*
 * Service contract with one asynchronous operation that returns the current recording state as a
 * string.
 */
using CoCon.Recording.Models;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CoCon.Recording
{
    [ServiceContract]
    public interface IRecordingService
    {
        [OperationContract]
        Task<string> GetRecordingState();
    }
}
