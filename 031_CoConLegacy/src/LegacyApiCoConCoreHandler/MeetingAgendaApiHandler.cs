/*
 * Handles a legacy meeting-state request by changing the meeting's state through
 * MeetingsController and replying "0". The State query value is parsed by Enum.Parse, so it may be
 * a MeetingState name or number. If State or MeetingId is absent, the dictionary indexer throws.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Meeting;
using CoCon.Meeting.Models;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class MeetingAgendaApiHandler : ILegacyApiHandler
    {
        private IContainer _container;

        public MeetingAgendaApiHandler(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Resolves from the Autofac container on every access rather than holding a controller
        /// instance.
        /// </summary>
        private MeetingsController _meetingsController
        {
            get { return _container.Resolve<MeetingsController>(); }
        }
    
   


        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var requestParams = LegacyApiRequest.ParseLegacyApi(request);
            var response = request.CreateResponse(HttpStatusCode.OK, "1");

            // ID, State
            var meentgingState = (MeetingState) Enum.Parse(typeof(MeetingState), requestParams.QueryNameValues["State"]);
            _meetingsController.ChangeMeetingState(requestParams.QueryNameValues["MeetingId"], meentgingState);
            // Replaces the "1" content set above, so the body actually sent is "0".
            response.Content = new StringContent("0");
            return await LegacyApiResponse.GenerateTaskResponse(response);
        }
    }
}
