using System;

namespace SolnoRia.CoCoSServiceInit
{
    public class SetMeetingHandler : Handler
    {
        /// <summary>
        /// Restores a meeting left running in this room once the system plugin is connected. This
        /// blocks until it is.
        /// </summary>
        public override void HandleRequest(CoCoSServer server)
        {
            while (server.Processor.SystemPluginState != PluginState.Connected)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
            }

            var meetingToBeSet = server.Processor.Data.Meetings.CheckForRunningMeetingInRoom();
            if (meetingToBeSet != null)
            {
                // A meeting in None is prepared first. Then its stored state is set again, so in
                // that case None is applied after Prepared.
                if (meetingToBeSet.MeetingState == MeetingStatus.None)
                {
                    server.Processor.MeetingManager.SetMeetingState(meetingToBeSet.Id, MeetingStatus.Prepared);
                }
                server.Processor.MeetingManager.SetMeetingState(meetingToBeSet.Id, meetingToBeSet.MeetingState);
            }

            Successor.HandleRequest(server);
        }
    }
}
