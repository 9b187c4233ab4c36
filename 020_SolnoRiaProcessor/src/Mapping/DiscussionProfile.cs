/*
 * Converts discussion conference settings in both directions between the client framework's
 * RoomConferenceSettings and the processor's microphone global settings model, through two
 * AutoMapper conversions. The forward conversion translates mode, activation type and next-in-line
 * indication through the private overloaded Translate helpers. It also fills several fields with
 * fixed values and then derives the allowed activation methods from the translated mode. The
 * reverse conversion reads back only the fields RoomConferenceSettings holds, using the opposite
 * helper overloads. The fixed fields and the activation-permission flags therefore do not survive
 * a round trip.
 */
using AutoMapper;
using SolnoRia.ClientFramework.Services.Discussion;
using ActivationTypeModel = SolnoRia.ActivatedType;
using MicrophoneConferenceModeModel = SolnoRia.OperationMode;
using MicrophoneGlobalSettingsModel = SolnoRia.MicrophoneGlobalSettings;
using MicrophoneModeModel = SolnoRia.MicMode;

namespace SolnoRia.Processor.Mapping
{
    public class DiscussionProfile : Profile
    {
        public DiscussionProfile()
        {
            // The converter ignores the destination object AutoMapper passes in and always builds
            // a new settings model with a fresh conference mode.
            CreateMap<RoomConferenceSettings, MicrophoneGlobalSettingsModel>()
                .ConvertUsing((value, _) =>
                {
                    // Whatever the input, MaximumAllowedRequest starts at 200,
                    // DelegateRequestAllowed at true and OverrideByPriority at false; only the
                    // mode switch below changes one of them.
                    var conferenceMode = new MicrophoneConferenceModeModel
                    {
                        Mode = TranslateMicrophoneMode(value.MicrophoneMode),
                        ActivatedType = TranslateActivatedType(value.MicrophoneActivationType),
                        MaximumAllowedActive = value.MaximumNumberOfSpeakers,
                        MaximumAllowedRequest = 200,
                        DelegateRequestAllowed = true,
                        DelegateCancelRequestAllowed = value.CanSpeakerCancelRequest,
                        OverrideOption = value.CanSpeakerOverrideOtherSpeaker,
                        OverrideByPriority = false,
                        DelegateSwitchOffMicAllowed = value.CanSwitchOff,
                        Nextpersonspeak = TranslateNextpersonspeak(value.LedStateNextInLine),
                        EnableReply = value.EnableReply,
                        EnableRequestSession = value.EnableRequestSession,
                    };

                    // The switch runs on the translated model mode, not the input mode. Example:
                    // an input of Group becomes Request here, so toggle, push and voice activation
                    // are all allowed.
                    switch (conferenceMode.Mode)
                    {
                        case MicrophoneModeModel.DirectSpeak:
                            // Only in direct-speak mode is the request limit set above overridden
                            // to 0; every other mode keeps 200.
                            conferenceMode.MaximumAllowedRequest = 0;
                            conferenceMode.CanToggleActivation = true;
                            conferenceMode.CanPushActivation = true;
                            conferenceMode.CanVoiceActivation = false;
                            break;
                        case MicrophoneModeModel.Request:
                            conferenceMode.CanToggleActivation = true;
                            conferenceMode.CanPushActivation = true;
                            conferenceMode.CanVoiceActivation = true;
                            break;
                        case MicrophoneModeModel.Operator:
                            conferenceMode.CanToggleActivation = false;
                            conferenceMode.CanPushActivation = false;
                            conferenceMode.CanVoiceActivation = false;
                            break;
                        case MicrophoneModeModel.OnlyRequest:
                            conferenceMode.CanToggleActivation = true;
                            conferenceMode.CanPushActivation = false;
                            conferenceMode.CanVoiceActivation = false;
                            break;
                        case MicrophoneModeModel.Vox:
                            conferenceMode.CanPushActivation = false;
                            conferenceMode.CanToggleActivation = false;
                            conferenceMode.CanVoiceActivation = true;
                            break;
                    }

                    // Only ConferenceMode is set on the returned global settings; its other
                    // properties keep their defaults.
                    return new MicrophoneGlobalSettingsModel
                    {
                        ConferenceMode = conferenceMode
                    };
                });

            // Reverse conversion. A null MaximumAllowedActive becomes 0 speakers, and the request
            // limit, DelegateRequestAllowed, OverrideByPriority and the three
            // activation-permission flags are not read.
            CreateMap<MicrophoneGlobalSettingsModel, RoomConferenceSettings>()
                .ConvertUsing(value =>
                    new RoomConferenceSettings
                    {
                        MaximumNumberOfSpeakers = value.ConferenceMode.MaximumAllowedActive.GetValueOrDefault(),
                        MicrophoneMode = TranslateMicrophoneMode(value.ConferenceMode.Mode),
                        MicrophoneActivationType = TranslateActivatedType(value.ConferenceMode.ActivatedType),
                        CanSpeakerCancelRequest = value.ConferenceMode.DelegateCancelRequestAllowed,
                        CanSpeakerOverrideOtherSpeaker = value.ConferenceMode.OverrideOption,
                        CanSwitchOff = value.ConferenceMode.DelegateSwitchOffMicAllowed,
                        LedStateNextInLine = TranslateNextpersonspeak(value.ConferenceMode.Nextpersonspeak),
                        EnableReply = value.ConferenceMode.EnableReply,
                        EnableRequestSession = value.ConferenceMode.EnableRequestSession,
                    });
        }

        /// <summary>
        /// Client Request becomes model OnlyRequest, while client Group becomes model Request, so
        /// the name Request means different modes in the two enums. Direct_Access and any unlisted
        /// value fall through to DirectSpeak.
        /// </summary>
        private MicrophoneModeModel TranslateMicrophoneMode(MicrophoneMode value)
        {
            switch (value)
            {
                case MicrophoneMode.Request:
                    return MicrophoneModeModel.OnlyRequest;
                // Other and Operator map to each other in both directions.
                case MicrophoneMode.Other:
                    return MicrophoneModeModel.Operator;
                case MicrophoneMode.Group:
                    return MicrophoneModeModel.Request;
                case MicrophoneMode.Direct_Access:
                default:
                    return MicrophoneModeModel.DirectSpeak;
            }
        }

        /// <summary>
        /// Inverse of the overload above for the four modes it produces. Any other model mode, Vox
        /// included, falls through to Direct_Access, so a Vox setting reads back as direct access.
        /// </summary>
        private MicrophoneMode TranslateMicrophoneMode(MicrophoneModeModel value)
        {
            switch (value)
            {
                case MicrophoneModeModel.OnlyRequest:
                    return MicrophoneMode.Request;
                case MicrophoneModeModel.Operator:
                    return MicrophoneMode.Other;
                case MicrophoneModeModel.Request:
                    return MicrophoneMode.Group;
                case MicrophoneModeModel.DirectSpeak:
                default:
                    return MicrophoneMode.Direct_Access;
            }
        }

        /// <summary>
        /// Push maps to Push and Vox maps to Voice; Toggle and any unlisted value become Toggle.
        /// </summary>
        private ActivationTypeModel TranslateActivatedType(MicrophoneActivationType value)
        {
            switch (value)
            {
                case MicrophoneActivationType.Push:
                    return ActivationTypeModel.Push;
                case MicrophoneActivationType.Vox:
                    return ActivationTypeModel.Voice;
                case MicrophoneActivationType.Toggle:
                default:
                    return ActivationTypeModel.Toggle;
            }
        }

        /// <summary>
        /// Inverse of the overload above; an unlisted model value becomes Toggle.
        /// </summary>
        private MicrophoneActivationType TranslateActivatedType(ActivationTypeModel value)
        {
            switch (value)
            {
                case ActivationTypeModel.Push:
                    return MicrophoneActivationType.Push;
                case ActivationTypeModel.Voice:
                    return MicrophoneActivationType.Vox;
                case ActivationTypeModel.Toggle:
                default:
                    return MicrophoneActivationType.Toggle;
            }
        }

        /// <summary>
        /// Only On yields true; Off and any other value give false.
        /// </summary>
        private bool TranslateNextpersonspeak(NextPersonToSpeakIndication value)
        {
            switch (value)
            {
                case NextPersonToSpeakIndication.On:
                    return true;
                case NextPersonToSpeakIndication.Off:
                default:
                    return false;
            }
        }

        /// <summary>
        /// true maps to On and false to Off, matching the overload above.
        /// </summary>
        private NextPersonToSpeakIndication TranslateNextpersonspeak(bool value)
        {
            if (value)
            {
                return NextPersonToSpeakIndication.On;
            }

            return NextPersonToSpeakIndication.Off;
        }
    }
}
