/*
 * WCF contract with one async operation that adjusts a meeting seat's sensitivity by an offset.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace CoCon.Meeting
{
    [ServiceContract]
    public interface IMeetingManagementService
    {
        [OperationContract]
        Task ChangeSeatSensitivity(string meetingId, int seatNumber, int sensitivityOffset);
    }
}
