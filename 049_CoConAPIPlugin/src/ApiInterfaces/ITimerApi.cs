/*
 * Declares the WCF web contract for speaking timers at delegate, group, seat and global level. GET
 * operations read timer lists as JSON strings, change a timer's used time or state, reset one
 * timer or all of them, and configure end and warning times with behaviour flags. Times and states
 * travel as raw strings for the implementing class to parse, while the flags are bools bound from
 * the query. SetDelegateTimer is task-based, so WCF sends its reply only after the returned task
 * completes; all other operations answer synchronously.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using CoConAPIPlugin.Cors;
using System.Threading.Tasks;

namespace CoConAPIPlugin.ApiInterfaces
{
    /// <summary>
    /// The timers of the HTTP API: /CoCon/Timer/{Method}?{Parameter}={value}.
    /// </summary>
    [ServiceContract]
    public interface ITimerApi
    {
        /// <summary>
        /// UsedTime arrives as raw query text, and the contract checks no format, so a malformed
        /// value reaches the implementation unchanged.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ChangeDelegateTimer?DelegateId={delegateId}&UsedTime={usedTime}", ResponseFormat = WebMessageFormat.Json)]
        int ChangeDelegateTimer(int delegateId, string usedTime);
        /// <summary>
        /// State is free text rather than an enum, so any spelling a client sends is passed on as
        /// is.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ChangeDelegateTimerState?DelegateId={delegateId}&State={state}", ResponseFormat = WebMessageFormat.Json)]
        int ChangeDelegateTimerState(int delegateId, string state);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ChangeGroupTimer?GroupId={groupId}&UsedTime={usedTime}", ResponseFormat = WebMessageFormat.Json)]
        int ChangeGroupTimer(int groupId, string usedTime);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ChangeGroupTimerState?GroupId={groupId}&State={state}", ResponseFormat = WebMessageFormat.Json)]
        int ChangeGroupTimerState(int groupId, string state);
        /// <summary>
        /// Each list operation takes no query values and returns its timers as a string written as
        /// a JSON string literal.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/GetActiveTimers", ResponseFormat = WebMessageFormat.Json)]
        string GetActiveTimers();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/GetAllTimers", ResponseFormat = WebMessageFormat.Json)]
        string GetAllTimers();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/GetDelegateTimers", ResponseFormat = WebMessageFormat.Json)]
        string GetDelegateTimers();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/GetGroupTimers", ResponseFormat = WebMessageFormat.Json)]
        string GetGroupTimers();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/GetSeatTimers", ResponseFormat = WebMessageFormat.Json)]
        string GetSeatTimers();
        /// <summary>
        /// The reset operations use the query name Id, not the DelegateId and GroupId names used by
        /// the Change operations above, so a client sending DelegateId here leaves id at 0.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ResetDelegateTimer?Id={id}", ResponseFormat = WebMessageFormat.Json)]
        int ResetDelegateTimer(int id);
        /// <summary>
        /// Global resets take no query values and return an int.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ResetGlobalDelegateTimer", ResponseFormat = WebMessageFormat.Json)]
        int ResetGlobalDelegateTimer();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ResetGlobalGroupTimer", ResponseFormat = WebMessageFormat.Json)]
        int ResetGlobalGroupTimer();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/ResetGroupTimer?Id={id}", ResponseFormat = WebMessageFormat.Json)]
        int ResetGroupTimer(int id);
        /// <summary>
        /// Returning Task&lt;string&gt; makes this a task-based WCF operation. The dispatcher waits
        /// for the task and serializes its string as the reply, and an exception from the task
        /// becomes an error reply instead of a value.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/SetDelegateTimer?DelegateId={delegateId}&End={end}&Warning={warning}&CountDown={countDown}&IncludeChairman={includeChairman}&SpeechTimeCanExceed={speechTimeCanExceed}&AutoSwitchOffMic={autoSwitchOffMic}&ResetWhenMicOff={resetWhenMicOff}&Enable={enable}", ResponseFormat = WebMessageFormat.Json)]
        Task<string> SetDelegateTimer(int delegateId, string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable);
        /// <summary>
        /// The global delegate and seat timers take the same eight values; the group variants swap
        /// ResetWhenMicOff for CountForEverySpeaker.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/SetGlobalDelegateTimer?End={end}&Warning={warning}&CountDown={countDown}&IncludeChairman={includeChairman}&SpeechTimeCanExceed={speechTimeCanExceed}&AutoSwitchOffMic={autoSwitchOffMic}&ResetWhenMicOff={resetWhenMicOff}&Enable={enable}", ResponseFormat = WebMessageFormat.Json)]
        string SetGlobalDelegateTimer(string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/SetGlobalGroupTimer?End={end}&Warning={warning}&CountDown={countDown}&IncludeChairman={includeChairman}&SpeechTimeCanExceed={speechTimeCanExceed}&AutoSwitchOffMic={autoSwitchOffMic}&CountForEverySpeaker={countForEverySpeaker}&Enable={enable}", ResponseFormat = WebMessageFormat.Json)]
        string SetGlobalGroupTimer(string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool countForEverySpeaker, bool enable);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/SetGlobalSeatTimer?End={end}&Warning={warning}&CountDown={countDown}&IncludeChairman={includeChairman}&SpeechTimeCanExceed={speechTimeCanExceed}&AutoSwitchOffMic={autoSwitchOffMic}&ResetWhenMicOff={resetWhenMicOff}&Enable={enable}", ResponseFormat = WebMessageFormat.Json)]
        string SetGlobalSeatTimer(string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable);
        /// <summary>
        /// Same values as SetGlobalGroupTimer, plus a leading GroupId that picks the group.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "Timer/SetGroupTimer?GroupId={groupId}&End={end}&Warning={warning}&CountDown={countDown}&IncludeChairman={includeChairman}&SpeechTimeCanExceed={speechTimeCanExceed}&AutoSwitchOffMic={autoSwitchOffMic}&CountForEverySpeaker={countForEverySpeaker}&Enable={enable}", ResponseFormat = WebMessageFormat.Json)]
        string SetGroupTimer(int groupId, string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool countForEverySpeaker, bool enable);
    }
}
