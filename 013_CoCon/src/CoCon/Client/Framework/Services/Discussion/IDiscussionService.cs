namespace CoCon.Client.Framework.Services.Discussion
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContract(ConfigurationName = "Services.Discussion.IDiscussionService")]
    public interface IDiscussionService
    {
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/GetRoomConferenceSettingsResponse")]
        RoomConferenceSettings GetRoomConferenceSettings();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/GetRoomConferenceSettingsResponse")]
        System.Threading.Tasks.Task<RoomConferenceSettings> GetRoomConferenceSettingsAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetDefaultHeadphoneVolumeFromCu", ReplyAction = "http://tempuri.org/IDiscussionService/GetDefaultHeadphoneVolumeFromCuResponse")]
        int GetDefaultHeadphoneVolumeFromCu();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetDefaultHeadphoneVolumeFromCu", ReplyAction = "http://tempuri.org/IDiscussionService/GetDefaultHeadphoneVolumeFromCuResponse")]
        System.Threading.Tasks.Task<int> GetDefaultHeadphoneVolumeFromCuAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/NotifyDefaultHeadphoneVolumeToCu", ReplyAction = "http://tempuri.org/IDiscussionService/NotifyDefaultHeadphoneVolumeToCuResponse")]
        void NotifyDefaultHeadphoneVolumeToCu(int volume);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/NotifyDefaultHeadphoneVolumeToCu", ReplyAction = "http://tempuri.org/IDiscussionService/NotifyDefaultHeadphoneVolumeToCuResponse")]
        System.Threading.Tasks.Task NotifyDefaultHeadphoneVolumeToCuAsync(int volume);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ApplyDefaultChannelSelectorVolumeToCu", ReplyAction = "http://tempuri.org/IDiscussionService/ApplyDefaultChannelSelectorVolumeToCuResponse")]
        void ApplyDefaultChannelSelectorVolumeToCu();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ApplyDefaultChannelSelectorVolumeToCu", ReplyAction = "http://tempuri.org/IDiscussionService/ApplyDefaultChannelSelectorVolumeToCuResponse")]
        System.Threading.Tasks.Task ApplyDefaultChannelSelectorVolumeToCuAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeRoomConferenceSettingsResponse")]
        void ChangeRoomConferenceSettings(RoomConferenceSettings settings);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeRoomConferenceSettingsResponse")]
        System.Threading.Tasks.Task ChangeRoomConferenceSettingsAsync(RoomConferenceSettings settings);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetDefaultRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/GetDefaultRoomConferenceSettingsResponse")]
        RoomConferenceSettings GetDefaultRoomConferenceSettings();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetDefaultRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/GetDefaultRoomConferenceSettingsResponse")]
        System.Threading.Tasks.Task<RoomConferenceSettings> GetDefaultRoomConferenceSettingsAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeDefaultRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeDefaultRoomConferenceSettingsResponse")]
        void ChangeDefaultRoomConferenceSettings(RoomConferenceSettings settings);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeDefaultRoomConferenceSettings", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeDefaultRoomConferenceSettingsResponse")]
        System.Threading.Tasks.Task ChangeDefaultRoomConferenceSettingsAsync(RoomConferenceSettings settings);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/SeatMicrophoneStates", ReplyAction = "http://tempuri.org/IDiscussionService/SeatMicrophoneStatesResponse")]
        SeatMicrophoneState[] SeatMicrophoneStates();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/SeatMicrophoneStates", ReplyAction = "http://tempuri.org/IDiscussionService/SeatMicrophoneStatesResponse")]
        System.Threading.Tasks.Task<SeatMicrophoneState[]> SeatMicrophoneStatesAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeSeatMicrophoneState", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeSeatMicrophoneStateResponse")]
        void ChangeSeatMicrophoneState(SeatMicrophoneState state);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeSeatMicrophoneState", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeSeatMicrophoneStateResponse")]
        System.Threading.Tasks.Task ChangeSeatMicrophoneStateAsync(SeatMicrophoneState state);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/MoveToNextSpeaker", ReplyAction = "http://tempuri.org/IDiscussionService/MoveToNextSpeakerResponse")]
        void MoveToNextSpeaker();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/MoveToNextSpeaker", ReplyAction = "http://tempuri.org/IDiscussionService/MoveToNextSpeakerResponse")]
        System.Threading.Tasks.Task MoveToNextSpeakerAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/MoveToPreviousSpeaker", ReplyAction = "http://tempuri.org/IDiscussionService/MoveToPreviousSpeakerResponse")]
        void MoveToPreviousSpeaker();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/MoveToPreviousSpeaker", ReplyAction = "http://tempuri.org/IDiscussionService/MoveToPreviousSpeakerResponse")]
        System.Threading.Tasks.Task MoveToPreviousSpeakerAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ClearSpeakers", ReplyAction = "http://tempuri.org/IDiscussionService/ClearSpeakersResponse")]
        void ClearSpeakers();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ClearSpeakers", ReplyAction = "http://tempuri.org/IDiscussionService/ClearSpeakersResponse")]
        System.Threading.Tasks.Task ClearSpeakersAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ClearSpeakerRequests", ReplyAction = "http://tempuri.org/IDiscussionService/ClearSpeakerRequestsResponse")]
        void ClearSpeakerRequests();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ClearSpeakerRequests", ReplyAction = "http://tempuri.org/IDiscussionService/ClearSpeakerRequestsResponse")]
        System.Threading.Tasks.Task ClearSpeakerRequestsAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ClearAll", ReplyAction = "http://tempuri.org/IDiscussionService/ClearAllResponse")]
        void ClearAll();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ClearAll", ReplyAction = "http://tempuri.org/IDiscussionService/ClearAllResponse")]
        System.Threading.Tasks.Task ClearAllAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ResetDiscussion", ReplyAction = "http://tempuri.org/IDiscussionService/ResetDiscussionResponse")]
        void ResetDiscussion();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ResetDiscussion", ReplyAction = "http://tempuri.org/IDiscussionService/ResetDiscussionResponse")]
        System.Threading.Tasks.Task ResetDiscussionAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetSeatPriorities", ReplyAction = "http://tempuri.org/IDiscussionService/GetSeatPrioritiesResponse")]
        SeatPriorityState[] GetSeatPriorities();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetSeatPriorities", ReplyAction = "http://tempuri.org/IDiscussionService/GetSeatPrioritiesResponse")]
        System.Threading.Tasks.Task<SeatPriorityState[]> GetSeatPrioritiesAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeSeatPriority", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeSeatPriorityResponse")]
        void ChangeSeatPriority(SeatPriorityState seatPriority);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeSeatPriority", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeSeatPriorityResponse")]
        System.Threading.Tasks.Task ChangeSeatPriorityAsync(SeatPriorityState seatPriority);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/SetMicrophoneLedBlinking", ReplyAction = "http://tempuri.org/IDiscussionService/SetMicrophoneLedBlinkingResponse")]
        void SetMicrophoneLedBlinking(int seatId, bool isBlinking);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/SetMicrophoneLedBlinking", ReplyAction = "http://tempuri.org/IDiscussionService/SetMicrophoneLedBlinkingResponse")]
        System.Threading.Tasks.Task SetMicrophoneLedBlinkingAsync(int seatId, bool isBlinking);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetRequestSessionStatus", ReplyAction = "http://tempuri.org/IDiscussionService/GetRequestSessionStatusResponse")]
        bool GetRequestSessionStatus();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/GetRequestSessionStatus", ReplyAction = "http://tempuri.org/IDiscussionService/GetRequestSessionStatusResponse")]
        System.Threading.Tasks.Task<bool> GetRequestSessionStatusAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeRequestSessionStatus", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeRequestSessionStatusResponse")]
        void ChangeRequestSessionStatus(bool close);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IDiscussionService/ChangeRequestSessionStatus", ReplyAction = "http://tempuri.org/IDiscussionService/ChangeRequestSessionStatusResponse")]
        System.Threading.Tasks.Task ChangeRequestSessionStatusAsync(bool close);
    }
}
