using System;
using System.Collections.Generic;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Meeting.Models;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    // 適合回應OCS "Meeting_Agenda : SetMeetingState ID=1 State=1" 作為混控到舊系統的過濾器
    public class MeetingAgendaApiFilter : IRouterFilter
    {
        /// <summary>
        /// The model is compared case-insensitively, so "meeting_agenda" also matches.
        /// </summary>
        private static readonly string Model = "Meeting_Agenda";
        private static readonly string[] Methods = {"SetMeetingState"};

        /// <summary>
        /// Claims a request only for SetMeetingState on Meeting_Agenda whose State parses to
        /// Prepared (value 1). Any other state, a missing State or an unknown method falls through
        /// to other routes.
        /// </summary>
        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            if (!Model.ToLower().Equals(legacyApiRequest.Model.ToLower())) return false;
            foreach (var method in Methods)
            {
                if (!method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase)) continue;
                if ("SetMeetingState".Equals(method, StringComparison.InvariantCultureIgnoreCase))
                {
                    return CheckParamsForSetMeetingState(legacyApiRequest.QueryNameValues);
                }
                return true;
            }
            return false;
        }

        private bool CheckParamsForSetMeetingState(Dictionary<string, string> queryParams)
        {
            if (!queryParams.ContainsKey("State")) return false;
            MeetingState state;
            // Enum.TryParse accepts both a name and a number, so "1" and "Prepared" both pass.
            if (Enum.TryParse(queryParams["State"], out state) != true) return false;
            return state == MeetingState.Prepared;
        }
    }
}
