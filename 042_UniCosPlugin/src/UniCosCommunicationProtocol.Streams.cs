/*
 * Forwards stream edits, removals, preview and selection changes, echo frames and function
 * commands to the conference desk as prideren events sent from COCON, each carrying a named
 * parameter list. Volume reads and writes go through the configuration client, and help queries go
 * through prideren's SendHLP. The methods keep no state of their own and need no call order.
 */
using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.ProcessorToPlugin;
using prideren;
using prideren.src.Data;

namespace UniCosPlugin
{
    public partial class UniCosCommunicationProtocol : ICommPlugin, ICommPluginConfigurationControl, ICommPluginVotingControl, ICommPluginMultiCosControl, ICommPluginChairmanService, ICommPluginIntercomService, ICommPluginInteractive, ICommPluginNameplateControl, ITCCP, ITCCP_TCP
    {
        #region Prideren. ICommData methods implementation

        public void EditStreamToCd(StreamData stream)
        {
            // Sends the whole stream object under "str". The stream events use QoS_L and the fixed
            // value 99999 in the slot where the echo and command events pass a delegate or unit
            // id.
            prideren.SendEVT(CO2CD_EVT_EDITSTREAM, QoS_L, COCON, CONFERENCEDESK, 0,
                99999, new PRIDERENParamList("str", stream));
        }

        public void RemoveStreamToCd(int streamId)
        {
            prideren.SendEVT(CO2CD_EVT_REMOVESTREAM, QoS_L, COCON, CONFERENCEDESK, 0,
                99999, new PRIDERENParamList("id", streamId.ToString()));
        }

        public void NotifyStreamPreviewChangedToCd(int streamId, string pictureUrl)
        {
            prideren.SendEVT(CO2CD_EVT_STREAM_PREVIEW_CHANGED, QoS_L, COCON, CONFERENCEDESK, 0,
                99999, new PRIDERENParamList("id", streamId.ToString(), "pic", pictureUrl));
        }

        public void NotifySelectStreamToCd(int streamId, bool fullscreen, bool Lock)
        {
            // The id is sent as text, while the lock and fullscreen flags go in as bools under
            // "lck" and "fs".
            prideren.SendEVT(CO2CD_EVT_SELECTSTREAM, QoS_L, COCON, CONFERENCEDESK, 0,
                99999, new PRIDERENParamList("id", streamId.ToString(), "lck", Lock, "fs", fullscreen));
        }

        public void NotifyEchoFrameToCd(int delegateId, int counter, string CoTime)
        {
            // Echo uses the literal event name "echo" and QoS_H, unlike the others.
            prideren.SendEVT("echo", QoS_H, COCON, CONFERENCEDESK, 0, delegateId, new PRIDERENParamList("num", counter, "ots", CoTime));
        }

        public void NotifyFunctionCommandToCd(int unitId, string function)
        {
            prideren.SendEVT(CO2CD_EVT_COMMAND, QoS_L, COCON, CONFERENCEDESK, 0, unitId, new PRIDERENParamList("func", function));
        }

        public void NotifyCurrentVolumeToCd(int volume)
        {
            // Volume handling goes through the configuration client, not the prideren link the events
            // use.
            _unicosConfigurationClient.NotifyCurrentVolumeToCd(volume);
        }

        public int GetVolumeFromCu()
        {
            return _unicosConfigurationClient.GetVolumeFromCu();
        }

        public bool AskForHLP(out string help, out string state, out string stateInfo)
        {
            // The three out values come straight from SendHLP, and its bool result is returned
            // unchanged.
            return prideren.SendHLP(out help, out state, out stateInfo);
        }
        #endregion
    }
}
