/*
 * Turns user choices about conference microphone behaviour into new settings objects and hands
 * them to subscribers of RoomConferenceSettingChanged. Each Change method copies the current
 * ConferenceSetting, alters one field or the microphone mode, and passes the copy on.
 * ConferenceSetting itself stays unchanged until it is assigned. A FaultException thrown by a
 * subscriber becomes an error alert, and ConferenceSetting must be set before any Change method is
 * called.
 */
using System;
using System.ServiceModel;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Services.Discussion;

namespace CoCon.Client.Framework.Controls {
    public class ConferenceModeViewModel : PropertyChangedBase{
        private RoomConferenceSettings _conferenceSetting;
        /// <summary>
        /// Raised with the proposed settings; this class never assigns them to ConferenceSetting
        /// itself.
        /// </summary>
        public event EventHandler<RoomConferenceSettings> RoomConferenceSettingChanged;

        public RoomConferenceSettings ConferenceSetting {
            get { return _conferenceSetting; }
            set {
                _conferenceSetting = value;
                // Notifies bindings so the view shows each newly assigned settings object.
                NotifyOfPropertyChange(()=>ConferenceSetting);
            }
        }
        
        /// <summary>
        /// Every Change method sends the whole settings object, so a subscriber receives all fields
        /// and not only the one that changed.
        /// </summary>
        public void ChangeAllowSwitchOff(bool allowSwitchOff){
            var setting = CreateConferenceSettingInstance();
            setting.CanSwitchOff = allowSwitchOff;
            ChangeRoomConferenceSetting(setting);
        }
        
        public void ChangeCancelRequest(bool canCancelRequest){
            var setting = CreateConferenceSettingInstance();
            setting.CanSpeakerCancelRequest = canCancelRequest;
            ChangeRoomConferenceSetting(setting);
        }
        
        public void ChangeDirectMode(){
            var setting = CreateConferenceSettingInstance(MicrophoneMode.Direct_Access);
            // Direct access keeps any activation type other than Vox but replaces Vox with Push.
            // For example, a Vox setting becomes Direct_Access with Push.
            setting.MicrophoneActivationType = (setting.MicrophoneActivationType == MicrophoneActivationType.Vox)?MicrophoneActivationType.Push:setting.MicrophoneActivationType;
            ChangeRoomConferenceSetting(setting);
        }

        public void ChangeGroupMode(){
            ChangeRoomConferenceSetting(CreateConferenceSettingInstance(MicrophoneMode.Group));
        }
        
        public void ChangeOperatorMode(){
            ChangeRoomConferenceSetting(CreateConferenceSettingInstance(MicrophoneMode.Other));
        }
        
        public void ChangeOverride(bool o){
            var setting = CreateConferenceSettingInstance();
            setting.CanSpeakerOverrideOtherSpeaker = o;
            ChangeRoomConferenceSetting(setting);
        }
        
        public void ChangePushActivation(){
            RoomConferenceSettings conferenceSetting = CreateConferenceSettingInstance();
            conferenceSetting.MicrophoneActivationType = MicrophoneActivationType.Push;
            ChangeRoomConferenceSetting(conferenceSetting);
        }
        
        public void ChangeRequestMode(){
            ChangeRoomConferenceSetting(CreateConferenceSettingInstance(MicrophoneMode.Request));
        }
        
        public void ChangeToggleActivation(){
            RoomConferenceSettings conferenceSetting = CreateConferenceSettingInstance();
            conferenceSetting.MicrophoneActivationType = MicrophoneActivationType.Toggle;
            ChangeRoomConferenceSetting(conferenceSetting);
        }

        public void ChangeVoxActivation(){
            RoomConferenceSettings conferenceSetting = CreateConferenceSettingInstance();
            conferenceSetting.MicrophoneActivationType = MicrophoneActivationType.Vox;
            ChangeRoomConferenceSetting(conferenceSetting);
        }
        
        public void OnRoomConferenceSettingChanged(RoomConferenceSettings settings) {
            // Does nothing when there are no subscribers. Handlers run synchronously, so their
            // exceptions reach ChangeRoomConferenceSetting.
            RoomConferenceSettingChanged?.Invoke(this, settings);
        }
        private void ChangeRoomConferenceSetting(RoomConferenceSettings conferenceSetting){            
            try{
                OnRoomConferenceSettingChanged(conferenceSetting);
            }
            catch (FaultException){
                TelerikWindowManager.Alert("Error", "Set conference mode failed");
            }
        }

        /// <summary>
        /// Same copy as the overload below, with the microphone mode replaced.
        /// </summary>
        private RoomConferenceSettings CreateConferenceSettingInstance(MicrophoneMode mode) {
            RoomConferenceSettings conferenceSetting = CreateConferenceSettingInstance();
            conferenceSetting.MicrophoneMode = mode;            
            return conferenceSetting;
        }
        /// <summary>
        /// Copies each field of the current ConferenceSetting but always sets EnableRequestSession
        /// to false, whatever its current value. Throws NullReferenceException if ConferenceSetting
        /// is null.
        /// </summary>
        private RoomConferenceSettings CreateConferenceSettingInstance(){
            return new RoomConferenceSettings {
                CanSpeakerOverrideOtherSpeaker = ConferenceSetting.CanSpeakerOverrideOtherSpeaker,
                CanSpeakerCancelRequest = ConferenceSetting.CanSpeakerCancelRequest,
                CanSwitchOff = ConferenceSetting.CanSwitchOff,
                MaximumNumberOfSpeakers = ConferenceSetting.MaximumNumberOfSpeakers,
                MicrophoneActivationType = ConferenceSetting.MicrophoneActivationType,
                MicrophoneMode = ConferenceSetting.MicrophoneMode,
                EnableRequestSession = false
            };
        }
    }
}
