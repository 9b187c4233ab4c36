/*
 * Declares the microphone notifications the processor sends. They cover seat and microphone state
 * changes, button presses, default volume and mode, global settings, and remaining speech time for
 * single and group timers. Every member returns void, so these are one-way calls and the sender
 * gets nothing back from the receiver.
 */
using ServerShared;
using SolnoRia.DataAccess;
using SolnoRia;
using System.Collections.Generic;
using System;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to client routers: ClientManager (041) and its client plug-ins implement it; the processor (020) calls it.
    /// </summary>
    public interface IMicrophoneEvents
    {
        void CoConApiMicStateChangedInRunningMeeting(MeetingUser mu, Seat seat, MicrophoneState state);
        void DefaultMicrophoneModeUpdate(OperationMode mode);
        void DefaultVolumeUpdated(int volume);
        void MicButtonEvent(int seatNr, ButtonEvent buttonEvent);
        /// <summary>
        /// The lists travel as jagged arrays: an array of Guid arrays and an array of seat-number
        /// arrays.
        /// </summary>
        void MicEvent(Guid[][] lists, int[][] seatNrList);
        void MicGlobalSettingsEvent(MicrophoneGlobalSettings settings);
        void MicUnitEvent(int systemId, MicrophoneState state);
        void SeatMicEvent(List<ServerShared.MicStateSharedNs.SeatMicStateDto> updatedSeats);
        void SpeechGroupTimeTimeRemainingEvent(string id, CoConGroupTimer groupTimer);
        void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings);
        void SpeechTimeTimeRemainingEvent(SpeechTimeType type, string id, CoConTimer timer);
    }
}
