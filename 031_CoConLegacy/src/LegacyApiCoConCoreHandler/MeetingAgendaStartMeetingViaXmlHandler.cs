/*
 * Starts a meeting from an XML import. The "XMLName" and "Type" query values go to the
 * ICoCoSService save call, and on success MeetingsController moves the saved meeting to Prepared
 * and then to Running. Every outcome is answered with HTTP 200 and a JSON-serialized
 * ResultValueWrapper<int> whose value tells the result.
 */
using Autofac;
using SolnoRia.ClientFramework.Service;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Meeting;
using CoCon.Meeting.Models;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class MeetingAgendaStartMeetingViaXmlHandler : ILegacyApiHandler
    {
        private IContainer _container;
        /// <summary>
        /// Both services are resolved from the container on each access, so their lifetime follows
        /// the container's registrations.
        /// </summary>
        private SolnoRia.ClientFramework.Service.ICoCoSService _coCoSService => _container.Resolve<ICoCoSService>();
        private MeetingsController _meetingsController => _container.Resolve<MeetingsController>();

        public MeetingAgendaStartMeetingViaXmlHandler(IContainer container)
        {
            _container = container;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);
                var result = _coCoSService.SaveMeetingViaXml(legacyApiRequest.QueryNameValues["XMLName"], legacyApiRequest.QueryNameValues["Type"]);
                // Result codes are the meeting Id on Ok, 1 on any other processor state, and -1
                // when anything throws.
                if (result.State == SolnoRia.ProcessorState.Ok)
                {
                    _meetingsController.ChangeMeetingState(result.Id.ToString(), MeetingState.Prepared);
                    _meetingsController.ChangeMeetingState(result.Id.ToString(), MeetingState.Running);

                    return await LegacyApiResponse.GenerateTaskResponse(
                      request.CreateResponse(HttpStatusCode.OK, ResponseStr(result.Id))
                    );
                }
                else
                {
                    return await LegacyApiResponse.GenerateTaskResponse(
                     request.CreateResponse(HttpStatusCode.OK, ResponseStr(1)));
                }

            }
            catch (Exception)
            {
                // This catch yields -1 when the "XMLName" or "Type" key is missing, when an
                // unmatched URL leaves QueryNameValues null, or when a state change fails.
                return await LegacyApiResponse.GenerateTaskResponse(
                  request.CreateResponse(HttpStatusCode.OK, ResponseStr(-1)));
            }
        }

        private string ResponseStr(int result)
        {
            return JsonConvert.SerializeObject(new ResultValueWrapper<int>(result));
        }
    }
}
