/*
 * Sends audio routing requests (create, delete, read and update input, output and system routing
 * groups and their members) to the central unit, and sets unit audio input status, button enable
 * state and intercom microphone state. The waiting methods register a ManualResetObject in
 * _audioRoutingPackDic, keyed by the reply code they expect, then send with SendFNC or SendSET.
 * They wait up to _shortWaitTime for that entry's event and read the reply from the same entry's
 * Object. A finally block removes the entry on every exit. Most of the waiting methods carry
 * MethodImplOptions.Synchronized, which locks on the instance, so only one of them runs at a time
 * per protocol object; the "Async" methods only send and report whether the send call succeeded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SolnoRia;
using SolnoRia.SystemRouter;
using NLog;
using prideren;
using prideren.src.Data.UniCosData.EnumDefine;

namespace UniCosPlugin
{
    using System.Web.Script.Serialization;

    using UniCosPlugin.AudioHelper;

    using UnicosData = prideren.Data.UniCosData;

    /// <summary>
    /// UniCOS - UniFy COmmunication Service
    /// System Router communication/translation Plugin
    /// </summary>
    public partial class UniCosCommunicationProtocol :
        ICommPlugin,
        ICommPluginConfigurationControl,
        ICommPluginVotingControl,
        ICommPluginMultiCosControl,
        ICommPluginChairmanService,
        ICommPluginIntercomService,
        ICommPluginInteractive,
        SolnoRia.SystemRouter.ProcessorToPlugin.ICommPluginNameplateControl,
        ITCCP,
        ITCCP_TCP
    {
        #region Audio Routing

        #region  To add Routing

        /// <summary>
        /// Add new input routing group
        /// </summary>
        /// <param name="gpDescription"></param>
        /// <param name="returnInPutGroup"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddInputRoutingGroup(string gpDescription, out UnicosData.UnicosInputRoutingGroup returnInPutGroup)
        {
            // Set before any check so that every return path, including a failed connection check,
            // hands back a non-null empty group rather than an unassigned value.
            returnInPutGroup = new UnicosData.UnicosInputRoutingGroup();

            // Leaving here happens before the try, so no waiter has been registered and the
            // finally block does not run.
            if (!CheckConnectionState())
                return false;

            try
            {
                // The description goes into the "desc" parameter as given; a null or empty string
                // is not checked here.
                var packet = new PRIDERENParamList("desc", gpDescription);

                var mre = new ManualResetObject();
                // The waiter is registered before sending so that a reply arriving straight after
                // SendFNC finds an entry to signal. If the key is already present, Dictionary.Add
                // throws ArgumentException, and the finally block then removes the existing entry.
                _audioRoutingPackDic.Add(CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED, mre);

                //send the packet to unit and waits for response
                if (prideren.SendFNC(PC2CU_ADD_INPUT_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, packet))
                {
                    // The wait is bounded by _shortWaitTime; on timeout the out value stays the
                    // empty group created above and the method returns false.
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();
                        // The reply comes from the same dictionary entry whose event was signaled.
                        // If its Object is not a UnicosInputRoutingGroup, the `as` cast yields
                        // null, and the method still returns true with a null group.
                        var p = _audioRoutingPackDic[CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED].Object as UnicosData.UnicosInputRoutingGroup;
                        returnInPutGroup = p;
                        return true;
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, including the successful return and any
                // exception from Add or SendFNC, so no waiter for this reply code is left behind
                // after the call.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_INPUT_ROUTING_GROUP_ADDED);
                }
            }
            // Reached when SendFNC returns false or the wait times out.
            return false;
        }

        /// <summary>
        /// Add new output routing group
        /// </summary>
        /// <param name="gpDescription"></param>
        /// <param name="returnGroup"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddOutputRoutingGroup(string gpDescription, out UnicosData.UnicosOutputRoutingGroup returnGroup)
        {
            // Same preset as in AddInputRoutingGroup: callers get an empty output group, never an
            // unassigned one, on any failure path.
            returnGroup = new UnicosData.UnicosOutputRoutingGroup();

            // A failed connection check returns before the try, so nothing is registered or
            // removed.
            if (!CheckConnectionState())
                return false;

            try
            {
                var mre = new ManualResetObject();
                // Registered before the packet is built and sent, so a quick reply finds its
                // waiter. A duplicate key makes Add throw, and the finally then clears that key.
                _audioRoutingPackDic.Add(CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED, mre);

                var packet = new PRIDERENParamList("desc", gpDescription);

                //send the packet to unit and waits for response
                if (prideren.SendFNC(PC2CU_ADD_OUTPUT_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, packet))
                {
                    // Returns false after a timeout or a failed send, as after a failed connection
                    // check.
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();
                        // A reply Object of another type becomes null through the `as` cast, yet
                        // the method still returns true.
                        var p = _audioRoutingPackDic[CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED].Object as UnicosData.UnicosOutputRoutingGroup;
                        returnGroup = p;
                        return true;
                    }
                }
            }
            finally
            {
                // Clears the waiter on success, timeout, failed send or exception, so the next
                // call with the same reply code can Add it again.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_OUTPUT_ROUTING_GROUP_ADDED);
                }
            }

            return false;
        }

        /// <summary>
        /// add new system  routing group
        /// </summary>
        /// <param name="gpDescription"></param>
        /// <param name="returnGroup"> new system routing group</param>
        /// <returns></returns>        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddSystemRoutingGroup(string gpDescription, out UnicosData.UnicosSystemRoutingGroup returnGroup)
        {
            // The empty system group is what the caller receives on every false return.
            returnGroup = new UnicosData.UnicosSystemRoutingGroup();

            if (!CheckConnectionState())
                return false;

            try
            {
                var packet = new PRIDERENParamList("desc", gpDescription);

                var mre = new ManualResetObject();
                // Registered ahead of SendFNC, keyed by the "system group added" reply code that
                // the wait below listens for.
                _audioRoutingPackDic.Add(CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED, mre);

                //send the packet to unit and waits for response
                if (prideren.SendFNC(PC2CU_ADD_SYSTEM_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, packet))
                {
                    // After a timeout the empty group from the top is returned together with false.
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();

                        // A null result from the cast is passed out unchanged with a true return.
                        var p = _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED].Object as UnicosData.UnicosSystemRoutingGroup;

                        returnGroup = p;
                        return true;
                    }
                }
            }
            finally
            {
                // The waiter is removed whatever the outcome, keeping one key per reply code
                // possible for later calls.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_SYSTEM_ROUTING_GROUP_ADDED);
                }
            }
            return false;
        }

        /// <summary>
        /// add an audio input group to route to a system gourp
        /// </summary>
        /// <param name="sysId"> system routing group id</param>
        /// <param name="inputId"> input id</param>
        /// <param name="mixGain"> mix gain value</param>
        /// <returns></returns>
        public bool AddAudioInputGroupToSystemGroupAsync(int sysId, int inputId, int mixGain)
        {
            // Fire-and-forget: no waiter is registered, so true means only that the connection
            // check passed and SendFNC accepted the packet, not that the unit applied it.
            bool result = false;
            // The entry's gid holds the input group id, while the outer "gid" parameter below
            // holds the system group id. For example, sysId 3, inputId 5 and mixGain -6 send gid 3
            // with entry {gid 5, mixgain -6}.
            UnicosData.UnicosSystemRoutingEntry entry = new UnicosData.UnicosSystemRoutingEntry() { gid = inputId, mixgain = mixGain };

            var parm = new PRIDERENParamList("gid", sysId, "entry", entry);

            // The && short-circuits, so nothing is sent when the connection check fails.
            if (this.CheckConnectionState() &&
                prideren.SendFNC(PC2CU_ADD_INPUTGROUP_TO_SYSTEM_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, parm))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region To delete Routing

        /// <summary>
        /// Delete input routing group
        /// </summary>
        /// <param name="gpId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteInputRoutingGroup(int gpId)
        {
            // Stays false unless a matching reply arrives in time.
            bool isSucess = false;

            var pListToDeleteRoutingGroup = new PRIDERENParamList("gid", gpId);

            // Created before the connection check, but registered only inside the try, so an early
            // false return leaves the dictionary untouched.
            var mre = new ManualResetObject();

            if (!CheckConnectionState())
                return false;

            try
            {
                // Keyed by the "input group deleted" reply code; a duplicate key throws, and the
                // finally removes it.
                _audioRoutingPackDic.Add(CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED, mre);

                if (prideren.SendFNC(PC2CU_DELETE_INPUT_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, pListToDeleteRoutingGroup))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();
                        // A reply Object that is not a PRIDERENParamList gives null here and
                        // counts as failure.
                        var pList = _audioRoutingPackDic[CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED].Object as PRIDERENParamList;

                        // Success needs the reply's gid to equal the requested one, with "0"
                        // passed as the fallback value. For example, gpId 7 with a reply gid of 7
                        // gives true, and a reply gid of 8 gives false. A gid that is not a number
                        // makes Convert.ToInt32 throw, and the exception leaves through the
                        // finally.
                        if (pList != null && (Convert.ToInt32(pList.GetValue("gid", "0"))) == gpId)
                        {
                            isSucess = true;
                        }
                    }
                }
            }
            finally
            {
                // The waiter is removed on every exit, so a late reply for this code finds no
                // entry.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_INPUT_ROUTING_GROUP_DELETED);
                }
            }

            return isSucess;
        }

        /// <summary>
        /// Delete Output routing group
        /// </summary>
        /// <param name="gpId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteOutPutRoutingGroup(int gpId)
        {
            // The result stays false on timeout, failed send or a reply for another gid.
            bool isSucess = false;

            var pListToDeleteRoutingGroup = new PRIDERENParamList("gid", gpId);

            var mre = new ManualResetObject();
            if (!CheckConnectionState())
                return false;

            try
            {
                // Registered before sending, as in DeleteInputRoutingGroup.
                _audioRoutingPackDic.Add(CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED, mre);

                if (prideren.SendFNC(PC2CU_DELETE_OUTPUT_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, pListToDeleteRoutingGroup))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();
                        var pList = _audioRoutingPackDic[CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED].Object as PRIDERENParamList;

                        // Only a reply whose gid equals gpId counts; for example, gpId 4 with
                        // reply gid 4 gives true.
                        if (pList != null && (Convert.ToInt32(pList.GetValue("gid", "0"))) == gpId)
                        {
                            isSucess = true;
                        }
                    }
                }
            }
            finally
            {

                // The waiter for the output-deleted reply is cleared on every exit path.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_OUTPUT_ROUTING_GROUP_DELETED);
                }
            }

            return isSucess;
        }

        /// <summary>
        ///  delete input routing group from system routing group
        /// </summary>
        /// <param name="gpId">group id of System Routing Group</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteSystemRoutingGroup(int gpId)
        {
            bool isSucess = false;

            // The system group id is sent under the same "gid" key as the other delete requests.
            var pListToDeleteRoutingGroup = new PRIDERENParamList("gid", gpId);

            var mre = new ManualResetObject();
            if (!CheckConnectionState())
                return false;

            try
            {
                // Keyed by the "system group deleted" reply code that the wait below depends on.
                _audioRoutingPackDic.Add(CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED, mre);

                if (prideren.SendFNC(PC2CU_DELETE_SYSTEM_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, pListToDeleteRoutingGroup))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();
                        // Only a reply naming this gid counts as success; a timeout returns false.
                        var pList = _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED].Object as PRIDERENParamList;

                        if (pList != null && (Convert.ToInt32(pList.GetValue("gid", "0"))) == gpId)
                        {
                            isSucess = true;
                        }
                    }
                }
            }
            finally
            {
                // The waiter is removed on every exit, including exceptions from the reply's gid
                // conversion.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_SYSTEM_ROUTING_GROUP_DELETED);
                }
            }
            return isSucess;
        }

        /// <summary>
        /// The waiting form of input removal: unlike DeleteInputFromRoutingGroupAsync, it confirms
        /// the removal through the unit's reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteInputFromRoutingGroup(int gid, int uid, int exttype)
        {
            bool isSucess = false;

            var mre = new ManualResetObject();

            if (!CheckConnectionState())
                return false;

            try
            {
                // The waiter is registered before the request is built and sent.
                _audioRoutingPackDic.Add(CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP, mre);

                var pList = new PRIDERENParamList("gid", gid, "uid", uid, "exttype", exttype);

                if (prideren.SendFNC(PC2CU_DELETE_INPUT_FROM_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, pList))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();
                        var p = _audioRoutingPackDic[CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP].Object as PRIDERENParamList;

                        // A null or wrongly typed reply leaves the result false.
                        if (p != null)
                        {
                            var grpId = Convert.ToInt32(p.GetValue("gid", "0"));
                            var uId = Convert.ToInt32(p.GetValue("uid", "0"));
                            var exttype_ = Convert.ToInt32(p.GetValue("exttype", "0"));

                            // All three values must match the request. For example, a request with
                            // gid 2, uid 14 and exttype 1 whose reply carries exttype 0 returns
                            // false even though gid and uid agree.
                            if (grpId == gid && uId == uid && exttype_ == exttype)
                            {
                                isSucess = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The waiter is removed whatever happened in the try.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_INPUT_DELETED_FROM_ROUTING_GROUP);
                }
            }
            return isSucess;
        }

        /// <summary>
        /// delete input from routing async
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="uid"></param>
        /// <param name="exttype"></param>
        /// <returns></returns>
        public bool DeleteInputFromRoutingGroupAsync(int gid, int uid, int exttype)
        {
            // Sends the same gid, uid and exttype list as DeleteInputFromRoutingGroup, but
            // registers no waiter and is not synchronized. The result reflects only the connection
            // check and SendFNC.
            bool isSucess = false;

            var pList = new PRIDERENParamList("gid", gid, "uid", uid, "exttype", exttype);

            // Short-circuit: no packet is sent when CheckConnectionState returns false.
            if (CheckConnectionState() && prideren.SendFNC(PC2CU_DELETE_INPUT_FROM_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, pList))
                isSucess = true;

            return isSucess;
        }

        /// <summary>
        /// Delete input group  from System Routing Group
        /// </summary>
        /// <param name="systemGroupId">system group id</param>
        /// <param name="audioInputGroupId">input group id</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteInPutGroupFromSystemRoutingGroup(int systemGroupId, int audioInputGroupId)
        {
            bool isSucess = false;

            var mre = new ManualResetObject();

            if (!CheckConnectionState())
                return false;

            try
            {
                // Keyed by the "input group deleted from system group" reply code.
                _audioRoutingPackDic.Add(CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP, mre);

                // The input group id is sent under "aigid"; the reply's "igid" value is what gets
                // compared with it below.
                var pList = new PRIDERENParamList("gid", systemGroupId, "aigid", audioInputGroupId);

                if (prideren.SendFNC(PC2CU_DELETE_INPUTGROUP_FROM_SYSTEM_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, pList))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();
                        var p = _audioRoutingPackDic[CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP].Object as PRIDERENParamList;

                        if (p != null)
                        {
                            var grpId = Convert.ToInt32(p.GetValue("gid", "0"));
                            var igid = Convert.ToInt32(p.GetValue("igid", "0"));

                            // Both the system group id and the input group id from the reply must
                            // equal the requested pair for true.
                            if (grpId == systemGroupId && igid == audioInputGroupId)
                            {
                                isSucess = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The waiter is cleared on every exit path.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_INPUTGROUP_DELETED_FROM_SYSTEM_GROUP);
                }
            }
            return isSucess;
        }
        #endregion

        #region To Get Routings
        /// <summary>
        /// Get all input routing groups
        /// </summary>
        /// <param name="allInputRoutingGroups"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetAllInputRoutingGroups(out List<UnicosData.UnicosInputRoutingGroup> allInputRoutingGroups)
        {
            // The caller always gets a list; it stays empty on every false return and on an empty
            // reply.
            allInputRoutingGroups = new List<UnicosData.UnicosInputRoutingGroup>();

            try
            {
                var p = new PRIDERENParamList();

                // Only a null prideren reference is checked here, not CheckConnectionState, so a
                // disconnected but non-null link still sends and then waits for the timeout.
                if (prideren == null)
                    return false;

                var mre = new ManualResetObject();

                // Registered before SendSET so a prompt reply is caught; the request itself is an
                // empty parameter list.
                _audioRoutingPackDic.Add(CU2PC_REP_ALL_INPUT_ROUTING_GROUPS, mre);

                if (prideren.SendSET(PC2CU_GET_ALL_INPUT_ROUTING_GROUPS, QoS_L, p))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();

                        var pList = _audioRoutingPackDic[CU2PC_REP_ALL_INPUT_ROUTING_GROUPS].Object as PRIDERENParamList;

                        // A null or empty reply skips parsing and still returns true with an empty
                        // list.
                        if (pList != null && pList.Count > 0)
                        {
                            // A reply without "grps" is treated as a failure rather than as an
                            // empty set.
                            if (pList["grps"] == null)
                            {
                                // Removed here before returning; the finally's ContainsKey check
                                // then finds nothing and skips its Remove.
                                _audioRoutingPackDic.Remove(CU2PC_REP_ALL_INPUT_ROUTING_GROUPS);
                                return false;
                            }

                            ArrayList groupList = pList["grps"].val as ArrayList;

                            if (groupList == null)
                            {
                                _audioRoutingPackDic.Remove(CU2PC_REP_ALL_INPUT_ROUTING_GROUPS);
                                return false;
                            }
                            // Each element is converted to UnicosInputRoutingGroup with
                            // JavaScriptSerializer.ConvertToType, and elements that convert to
                            // null are skipped. For example, three elements of which one converts
                            // to null give a list of two. An exception from a conversion leaves
                            // through the finally.
                            foreach (var group in groupList)
                            {
                                var jsSerializer = new JavaScriptSerializer();
                                UnicosData.UnicosInputRoutingGroup ipPgroup = jsSerializer.ConvertToType<UnicosData.UnicosInputRoutingGroup>(group);

                                if (ipPgroup != null)
                                {
                                    allInputRoutingGroups.Add(ipPgroup);
                                }
                            }
                        }
                        // Reached for any reply that arrived in time and passed the checks above,
                        // even when no group was added.
                        return true;
                    }
                }
            }
            finally
            {
                // The waiter for the "all input groups" reply is removed on every exit, including
                // the early returns inside.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_REP_ALL_INPUT_ROUTING_GROUPS))
                {
                    _audioRoutingPackDic.Remove(CU2PC_REP_ALL_INPUT_ROUTING_GROUPS);
                }
            }
            // Reached after a failed send or a timeout, with an empty list.
            return false;
        }

        /// <summary>
        ///  To get all Output routing groups
        /// </summary>
        /// <param name="allOutPutRoutingGroups"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetAllOutPutRoutingGroups(out List<UnicosData.UnicosOutputRoutingGroup> allOutPutRoutingGroups)
        {
            // An empty list is always handed back, filled only from a valid reply.
            allOutPutRoutingGroups = new List<UnicosData.UnicosOutputRoutingGroup>();

            try
            {
                var p = new PRIDERENParamList();

                // As in GetAllInputRoutingGroups, only a null prideren is checked before sending.
                if (prideren == null)
                    return false;

                var mre = new ManualResetObject();

                // Registered before SendSET with an empty parameter list.
                _audioRoutingPackDic.Add(CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS, mre);

                if (prideren.SendSET(PC2CU_GET_ALL_OUTPUT_ROUTING_GROUPS, QoS_L, p))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();

                        var pList = _audioRoutingPackDic[CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS].Object as PRIDERENParamList;

                        // A null or empty reply returns true with no groups.
                        if (pList != null && pList.Count > 0)
                        {
                            ArrayList groupList = pList["grps"].val as ArrayList;

                            if (groupList == null)
                            {
                                // Explicit removal before returning false; the finally then finds
                                // no key.
                                _audioRoutingPackDic.Remove(CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS);
                                return false;
                            }
                            var jsSerializer = new JavaScriptSerializer();
                            var list = new List<JavaScriptConverter> { new PRIDERENParamListJSONConvertor() };
                            jsSerializer.RegisterConverters(list);

                            // Each element is converted to UnicosOutputRoutingGroup with a fresh
                            // JavaScriptSerializer, and null results are skipped.
                            foreach (var group in groupList)
                            {
                                var jsSerializer_ = new JavaScriptSerializer();
                                UnicosData.UnicosOutputRoutingGroup outPgroup = jsSerializer_.ConvertToType<UnicosData.UnicosOutputRoutingGroup>(group);

                                if (outPgroup != null)
                                {
                                    allOutPutRoutingGroups.Add(outPgroup);
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            finally
            {
                // The waiter is cleared on every exit, including exceptions from parsing.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS))
                {
                    _audioRoutingPackDic.Remove(CU2PC_REP_ALL_OUTPUT_ROUTING_GROUPS);
                }
            }
            return false;
        }

        /// <summary>
        /// To get all System routing groups
        /// </summary>
        /// <param name="allSystemRoutingGroups"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetAllSystemRoutingGroups(out List<UnicosData.UnicosSystemRoutingGroup> allSystemRoutingGroups)
        {
            // The caller gets an empty list on every false return.
            allSystemRoutingGroups = new List<UnicosData.UnicosSystemRoutingGroup>();

            try
            {
                var p = new PRIDERENParamList();
                // Only a null reference stops the request; connection state is not checked here.
                if (prideren == null)
                {
                    return false;
                }

                var mre = new ManualResetObject();

                // Keyed by the "all system groups" reply code, before sending.
                _audioRoutingPackDic.Add(CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS, mre);

                if (prideren.SendSET(PC2CU_GET_ALL_SYSTEM_ROUTING_GROUPS, QoS_L, p))
                {
                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();

                        var pList = _audioRoutingPackDic[CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS].Object as PRIDERENParamList;

                        // A null or empty reply returns true with an empty list.
                        if (pList != null && pList.Count > 0)
                        {
                            ArrayList groupList = pList["grps"].val as ArrayList;

                            if (groupList == null)
                            {
                                // Explicit removal before the false return; the finally then skips
                                // its Remove.
                                _audioRoutingPackDic.Remove(CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS);
                                return false;
                            }
                            var jsSerializer = new JavaScriptSerializer();
                            var list = new List<JavaScriptConverter> { new PRIDERENParamListJSONConvertor() };
                            jsSerializer.RegisterConverters(list);

                            // Each element is converted to UnicosSystemRoutingGroup with its own
                            // serializer; elements that convert to null are left out.
                            foreach (var group in groupList)
                            {
                                var jsSerializer_ = new JavaScriptSerializer();
                                UnicosData.UnicosSystemRoutingGroup systemgrp = jsSerializer_.ConvertToType<UnicosData.UnicosSystemRoutingGroup>(group);

                                if (systemgrp != null)
                                {
                                    allSystemRoutingGroups.Add(systemgrp);
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            finally
            {

                // Removes the waiter however the try was left.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS))
                {
                    _audioRoutingPackDic.Remove(CU2PC_REP_ALL_SYSTEM_ROUTING_GROUPS);
                }
            }
            // Reached after a failed send or a timeout, with an empty list.
            return false;
        }

        #endregion

        #region To Set Routings

        /// <summary>
        /// Set Input routing group
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="desc"></param>
        /// <param name="gainReductionCurve"></param>
        /// <returns></returns>
        public bool SetInputRoutingGroupAsync(int gid, string desc, List<int> gainReductionCurve)
        {
            bool isSucess = false;
            // The gid and description are written to the log at Debug level before sending.
            LogText("Set Input Routing Group " + " gid: " + gid + " desc: " + desc, LogLevel.Debug, false);

            // The gain reduction curve list is sent as given under "grcur"; null or empty lists
            // are not checked.
            var param = new PRIDERENParamList("gid", gid, "desc", desc, "grcur", gainReductionCurve);

            // No waiter: true means only that prideren is set and SendSET accepted the request.
            if (prideren != null &&
                prideren.SendSET(PC2CU_SET_INPUT_ROUTING_GROUP, QoS_L, param))
            {
                isSucess = true;
            }
            return isSucess;
        }

        /// <summary>
        /// Set Output routing group
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="desc"></param>
        /// <param name="isEnable"></param>
        /// <param name="syschid">System Routing channel</param>
        /// <returns></returns>
        public bool SetOutPutRoutingGroupAsync(int gid, string desc, bool isEnable, int syschid)
        {
            bool isSucess = false;
            // Logs gid and description only; the enable flag and system channel are not logged.
            LogText("Set output Routing Group " + " gid: " + gid + " desc: " + desc, LogLevel.Debug, false);

            // "en" carries the enable flag and "syschid" the system routing channel.
            var param = new PRIDERENParamList("gid", gid, "desc", desc, "en", isEnable, "syschid", syschid);

            // Only a null prideren blocks the send; the unit's reply is not awaited.
            if (prideren != null &&
                prideren.SendSET(PC2CU_SET_OUTPUT_ROUTING_GROUP, QoS_L, param))
            {
                isSucess = true;
            }
            return isSucess;
        }

        /// <summary>
        /// This attribute applies to SetSystemRoutingGroup below; the doc comment in between does
        /// not change that.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]

        /// <summary>
        /// To set dec for a system rouring group
        /// </summary>
        /// <param name="gid">group id</param>
        /// <param name="desc">description</param>
        /// <returns></returns>
        public bool SetSystemRoutingGroup(int gid, string desc)
        {
            bool isSucess = false;

            try
            {
                // Logging happens inside the try, before sending.
                LogText("Set System Routing Group " + " gid: " + gid + " desc: " + desc, LogLevel.Debug, false);

                var param = new PRIDERENParamList("gid", gid, "desc", desc);


                // Only a null prideren reference is not checked here; the waiter is registered after
                // sending, so a reply arriving before the Add is not seen and the call times out
                // with false.
                if (prideren.SendSET(PC2CU_SET_SYSTEM_ROUTING_GROUP, QoS_L, param))
                {
                    var mre = new ManualResetObject();

                    _audioRoutingPackDic.Add(CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED, mre);

                    if (mre.Event.WaitOne(_shortWaitTime, true))
                    {
                        mre.Event.Reset();

                        // A reply Object of another type gives null and leaves the result false.
                        var p = _audioRoutingPackDic[CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED].Object as PRIDERENParamList;

                        if (p != null)
                        {
                            var grpId = Convert.ToInt32(p.GetValue("gid", "0"));
                            var descp = p.GetValue("desc", "0");

                            // Success needs the reply's gid to equal gid and its desc to equal
                            // desc. For example, gid 2 with desc "Hall" succeeds only if the reply
                            // carries 2 and "Hall".
                            if (grpId == gid && descp == desc)
                            {
                                isSucess = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The waiter is removed if it was registered; when SendSET fails it never was, and
                // the check skips the Remove.
                if (_audioRoutingPackDic.ContainsKey(CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED))
                {
                    _audioRoutingPackDic.Remove(CU2PC_EVT_SYSTEM_ROUTING_GROUP_UPDATED);
                }
            }
            return isSucess;
        }

        /// <summary>
        /// Set the mix gain for the input group for a system group
        /// </summary>
        /// <param name="systemGroupId"></param>
        /// <param name="inPutGroupId"></param>
        /// <param name="mixGain"></param>
        /// <returns></returns>
        public bool SetInputGroupMixGainAsync(int systemGroupId, int inPutGroupId, int mixGain)
        {
            // No reply is awaited; the result reflects only the send.
            bool isSucess = false;

            // Same entry shape as AddAudioInputGroupToSystemGroupAsync: the entry holds the input
            // group id and gain, and the outer gid holds the system group.
            var entry = new UnicosData.UnicosSystemRoutingEntry() { gid = inPutGroupId, mixgain = mixGain };

            var parm = new PRIDERENParamList("gid", systemGroupId, "entry", entry);

            // Sent with SendSET under PC2CU_SET_INPUTGROUP_MIXGAIN, checking only that prideren is
            // set, not the connection state.
            if (prideren != null &&
                prideren.SendSET(PC2CU_SET_INPUTGROUP_MIXGAIN, QoS_L, parm))
            {
                isSucess = true;
            }
            return isSucess;
        }

        #endregion

        #region To Move Routings

        /// <summary>
        /// Sends the output entry together with ogs and ogd as given, without a reply wait; true
        /// means only that SendFNC accepted it.
        /// </summary>
        public bool MoveAudioOutPutForRoutingGroupAsync(UnicosData.UnicosAudioOutputRoutingEntry aore, int ogs, int ogd)
        {
            bool isSucess = false;

            var param = new PRIDERENParamList("aore", aore, "ogs", ogs, "ogd", ogd);

            // Only a null prideren blocks the send.
            if (prideren != null &&
                prideren.SendFNC(PC2CU_MOVE_OUTPUT_ROUTING_GROUP, QoS_L, COCON, CENTRALUNIT, 0, 0, param))
            {
                isSucess = true;
            }

            return isSucess;
        }
        #endregion

        #endregion

        #region Audio Input Status

        /// <summary>
        /// isMute defaults to false, so callers that pass only status also send a false mute flag.
        /// </summary>
        public bool SetAudioInputStatusAsync(int uid, int exttype, bool status, bool isMute = false)
        {
            bool isSucess = false;
            // The mute flag is not included in the log line.
            LogText("Set audio input status " + " uid:" + uid + " exttype: " + exttype + " status:" + status, LogLevel.Debug, false);

            // The mute value goes under the key held in MUTE_BUTTON_NAME, next to uid, exttype and
            // status.
            PRIDERENParamList param = new PRIDERENParamList("uid", uid, "exttype", exttype, "status", status, MUTE_BUTTON_NAME, isMute);

            // True means only that prideren is set and SendSET accepted the request.
            if (prideren != null &&
                prideren.SendSET(PC2CU_SET_AUDIO_INPUT_STATUS, QoS_L, param))
            {
                isSucess = true;
            }
            return isSucess;
        }

        /// <summary>
        /// Unlike the other senders here, this also requires prideren.IsConnected; when either
        /// check fails, nothing is sent and false is returned.
        /// </summary>
        public bool SetMicrophoneButtonsEnabledAsny(int uid, List<UnicosData.UnicosButton> buttons)
        {
            bool isSucess = false;

            if (prideren != null && prideren.IsConnected)
            {
                PRIDERENParamList param = new PRIDERENParamList("uid", uid, "bttns", buttons);

                // The result is exactly SendSET's return value.
                isSucess = prideren.SendSET(PC2CU_SET_BUTTON_ENABLE, QoS_L, param);
            }

            return isSucess;
        }

        #endregion

        #region For Interumm
        /// <summary>
        ///   to set the light on the microphone on and ring on for a microphone 
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public bool TurnOnMicrophoneForIntercom(int unitId)
        {
            // The mic LED and the ring LED are both set to blink "on" in red and sent together in
            // one list.
            var ledMic = new UnicosData.UnicosLED()
            {
                name = "mic",
                blink = "on",
                color = "red"
            };

            var ringLed = new UnicosData.UnicosLED()
            {
                name = RING_LED_NAME,
                blink = "on",
                color = "red"
            };

            var ledList = new List<UnicosData.UnicosLED>();
            ledList.Add(ledMic);
            ledList.Add(ringLed);

            // Both calls run even if the first fails; the method returns true only when both
            // report success.
            var isSucessful1 = SetUnitLedStatusAsync(unitId, ledList);
            // Switches on the unit's input with the RADIO_MICROPHONE extension type and the
            // default false mute flag.
            var isSucessful2 = SetAudioInputStatusAsync(unitId, (int)exttype.RADIO_MICROPHONE, true);

            // A failure of either call makes the whole operation report false; the call that did
            // succeed is not undone.
            if (isSucessful1 && isSucessful2)
            {
                return true;
            }
            return false;
        }

        public bool TurnOffMicrophoneForIntercom(int unitId)
        {
            // Mirrors TurnOnMicrophoneForIntercom with both LEDs set to blink "off".
            var ledMic = new UnicosData.UnicosLED()
            {
                name = "mic",
                blink = "off",
                color = "red"
            };


            var ringLed = new UnicosData.UnicosLED()
            {
                name = RING_LED_NAME,
                blink = "off",
                color = "red"
            };

            var ledList = new List<UnicosData.UnicosLED>();
            ledList.Add(ledMic);
            ledList.Add(ringLed);

            // The LED request is sent before the audio input is switched off, and both run
            // regardless of each other's result.
            var isSucessful1 = SetUnitLedStatusAsync(unitId, ledList);

            bool isSucessful2 = true;

            // Switches off the RADIO_MICROPHONE input; the true assigned just above is always
            // replaced by this result.
            isSucessful2 = SetAudioInputStatusAsync(unitId, (int)exttype.RADIO_MICROPHONE, false);

            // True only when both the LED request and the input status request were accepted.
            if (isSucessful1 && isSucessful2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Turn off the microphone without the CUs reply slow down the process
        /// </summary>
        /// <param name="unitId"></param>
        public void TurnOffMicrophoneWithoutCheckReply(int unitId)
        {
            // Builds the same off-state LED pair as TurnOffMicrophoneForIntercom.
            var ledMic = new UnicosData.UnicosLED()
            {
                name = "mic",
                blink = "off",
                color = "red"
            };


            var ringLed = new UnicosData.UnicosLED()
            {
                name = RING_LED_NAME,
                blink = "off",
                color = "red"
            };

            var ledList = new List<UnicosData.UnicosLED>();
            ledList.Add(ledMic);
            ledList.Add(ringLed);

            // The result of the LED request is ignored, so the next steps run even if it fails.
            this.SetUnitLedStatusAsync(unitId, ledList);

            bool isSucessful2 = true;
            
            // The input is switched off whatever the LED request returned.
            isSucessful2 = SetAudioInputStatusAsync(unitId, (int)exttype.RADIO_MICROPHONE, false);

            // Finally sends a move request for this unit's speaker output entry with ogs 0 and ogd
            // 0. Its result is ignored too, so the method reports nothing to the caller.
            MoveAudioOutPutForRoutingGroupAsync(new UnicosData.UnicosAudioOutputRoutingEntry(unitId, SPEAKER_OUTPUT_EXTENSION_TYPE), 0, 0);
        }

        #endregion
    }
}
