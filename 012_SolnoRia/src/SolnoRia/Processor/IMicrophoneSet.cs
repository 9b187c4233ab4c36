/*
 * Declares the microphone calls that reach the processor. They cover seat discussion capability
 * and priority, clearing microphone lists, volume, and per-seat sensitivity offsets keyed either
 * by meeting ID or by room ID. They also cover the request session with its time settings and
 * master. Volume calls and UpdateRequestMaster wrap their outcome in ProcessorResult, while the
 * others return void, a bool or the request list.
 */
using SolnoRia;
using System.Collections.Generic;
using System;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IMicrophoneSet
    {
        bool CanSeatDiscussionCapability(int seatNumber);
        void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown);
        void ChangeSeatDiscussionCapability(int seatNumber, bool enabled);
        void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority);
        void ClearMicrophoneList(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear, bool isFromAppi);
        void DisableRequestSessionMode();
        void EnableRequestSessionMode();
        /// <summary>
        /// The volume comes back inside a ProcessorResult&lt;int&gt; rather than as a bare int, so
        /// the caller receives the processor's outcome together with the value.
        /// </summary>
        ProcessorResult<int> GetCurrentVolume();
        ProcessorResult<int> GetDefaultVolume();
        Dictionary<Guid, DateTime> GetRequestList(bool isRequestSessionList);
        void GetRequestMaster();
        void GetRequestSessionSetting();
        bool GetRequestSessionState();
        bool IsRequestSessionModeEnable();
        Boolean IsRequestSessionModeSettingEnable();
        void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset);
        void RoomSetSeatSensitivityOffset(int roomId, int seatNumber, int sensitivityOffset);
        ProcessorResult SetCurrentVolume(int volume);
        void SetDelegatesToMicrophones(int meetingId);
        void SetMicrophoneGlobalSettings(MicrophoneGlobalSettings settings);
        /// <summary>
        /// Session length and warning time are TimeSpan values with a countDown flag, the same
        /// parameter shape that ChangeRequestTimeSetting takes.
        /// </summary>
        void StartRequestSession(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown);
        void StopRequestSession();
        ProcessorResult UpdateRequestMaster(bool used, string reqMaster);
    }
}
