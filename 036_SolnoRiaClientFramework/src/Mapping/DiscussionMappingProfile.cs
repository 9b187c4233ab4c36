/*
 * Converts microphone state between three enum or flag forms, and converts room conference
 * settings to and from microphone global settings, as one AutoMapper profile. The state maps route
 * through the seat form, whose two request flags take priority over its on/off value. The settings
 * maps use the private translate helpers to map enums pairwise. They also derive activation
 * capabilities and the request cap from the chosen mode. Round trips lose detail, since several
 * source states or fields collapse onto one target value.
 */
using AutoMapper;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.Discussion;

namespace SolnoRia.ClientFramework.Mapping
{
  public class DiscussionMappingProfile : Profile
  {
    public DiscussionMappingProfile()
    {
      // Request flags are checked before the on/off value, so a seat that is both On and
      // requesting to speak maps to Request. When both flags are set, speak wins over reply.
      CreateMap<SolnoRia.ClientFramework.Services.Discussion.SeatMicrophoneState, EventPublisher.MicrophoneState>().ConvertUsing((value, _) =>
      {
        if (value.IsRequestingToSpeak) return EventPublisher.MicrophoneState.Request;
        if (value.IsRequestingToReply) return EventPublisher.MicrophoneState.ReplyRequest;

        switch (value.MicrophoneState)
        {
          case SolnoRia.ClientFramework.Services.Discussion.MicrophoneState.On:
            return EventPublisher.MicrophoneState.On;
          case SolnoRia.ClientFramework.Services.Discussion.MicrophoneState.Off:
          default:
            return EventPublisher.MicrophoneState.Off;
        }
      });

      // ReplyOn collapses to On. Off, OnMuted and any unlisted value fall through to the all-false
      // Off state below. Mapping back through the next map therefore turns ReplyOn into On and
      // OnMuted into Off.
      CreateMap<SolnoRia.MicrophoneState, Services.Discussion.SeatMicrophoneState>().ConvertUsing((value, _) =>
      {
        switch (value)
        {
          case SolnoRia.MicrophoneState.On:
          case SolnoRia.MicrophoneState.ReplyOn:
            return new Services.Discussion.SeatMicrophoneState { MicrophoneState = Services.Discussion.MicrophoneState.On, IsRequestingToSpeak = false, IsRequestingToReply = false };
          case SolnoRia.MicrophoneState.Off:
            break;
          case SolnoRia.MicrophoneState.OnMuted:
            break;
          case SolnoRia.MicrophoneState.Request:
            return new Services.Discussion.SeatMicrophoneState { MicrophoneState = Services.Discussion.MicrophoneState.Off, IsRequestingToSpeak = true, IsRequestingToReply = false };
          case SolnoRia.MicrophoneState.ReplyRequest:
            return new Services.Discussion.SeatMicrophoneState { MicrophoneState = Services.Discussion.MicrophoneState.Off, IsRequestingToSpeak = false, IsRequestingToReply = true };
          default:
            break;
        }

        return new Services.Discussion.SeatMicrophoneState { MicrophoneState = Services.Discussion.MicrophoneState.Off, IsRequestingToSpeak = false, IsRequestingToReply = false };
      });

      // Mirrors the precedence of the first map. Request, ReplyRequest, On and Off survive a round
      // trip through the previous map, e.g. Request becomes (Off, speak true), then Request again.
      CreateMap<Services.Discussion.SeatMicrophoneState, SolnoRia.MicrophoneState>().ConvertUsing((value, _) =>
      {
        if (value.IsRequestingToSpeak) return SolnoRia.MicrophoneState.Request;
        if (value.IsRequestingToReply) return SolnoRia.MicrophoneState.ReplyRequest;

        switch (value.MicrophoneState)
        {
          case Services.Discussion.MicrophoneState.On:
            return SolnoRia.MicrophoneState.On;
          case Services.Discussion.MicrophoneState.Off:
          default:
            return SolnoRia.MicrophoneState.Off;
        }
      });

      // The request cap starts at a fixed 200, delegates may always request, and priority override
      // is always off. None of these values come from the room settings.
      CreateMap<RoomConferenceSettings, MicrophoneGlobalSettings>().ConvertUsing((value, _) =>
      {
        var conferenceMode = new OperationMode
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
          EnableRequestSession = value.EnableRequestSession
        };

        // Activation capabilities follow from the translated mode. DirectSpeak also overrides the
        // request cap set above to 0, so direct-access rooms accept no requests. A mode with no
        // case here leaves these three flags as the object initializer left them.
        switch (conferenceMode.Mode)
        {
          case MicMode.Operator:
            conferenceMode.CanToggleActivation = false;
            conferenceMode.CanPushActivation = false;
            conferenceMode.CanVoiceActivation = false;
            break;
          case MicMode.OnlyRequest:
            conferenceMode.CanToggleActivation = true;
            conferenceMode.CanPushActivation = false;
            conferenceMode.CanVoiceActivation = false;
            break;
          case MicMode.Request:
            conferenceMode.CanToggleActivation = true;
            conferenceMode.CanPushActivation = true;
            conferenceMode.CanVoiceActivation = true;
            break;
          case MicMode.DirectSpeak:
            conferenceMode.MaximumAllowedRequest = 0;
            conferenceMode.CanToggleActivation = true;
            conferenceMode.CanPushActivation = true;
            conferenceMode.CanVoiceActivation = false;
            break;
          case MicMode.Vox:
            conferenceMode.CanPushActivation = false;
            conferenceMode.CanToggleActivation = false;
            conferenceMode.CanVoiceActivation = true;
            break;            
        }

        return new MicrophoneGlobalSettings
        {
          ConferenceMode = conferenceMode
        };
      });

      // ConferenceMode is dereferenced without a check, so it must be non-null. A null
      // MaximumAllowedActive becomes 0. The request cap, priority override, delegate request
      // permission and the three capability flags are not carried back.
      CreateMap<MicrophoneGlobalSettings, RoomConferenceSettings>().ConvertUsing(value => new RoomConferenceSettings
      {
        MaximumNumberOfSpeakers = value.ConferenceMode.MaximumAllowedActive ?? 0,
        MicrophoneMode = TranslateMicrophoneMode(value.ConferenceMode.Mode),
        MicrophoneActivationType = TranslateActivatedType(value.ConferenceMode.ActivatedType),
        CanSpeakerCancelRequest = value.ConferenceMode.DelegateCancelRequestAllowed,
        CanSpeakerOverrideOtherSpeaker = value.ConferenceMode.OverrideOption,
        CanSwitchOff = value.ConferenceMode.DelegateSwitchOffMicAllowed,
        LedStateNextInLine = TranslateNextpersonspeak(value.ConferenceMode.Nextpersonspeak),
        EnableReply = value.ConferenceMode.EnableReply,
        EnableRequestSession = value.ConferenceMode.EnableRequestSession
      });

      // These three maps have no converter, so AutoMapper matches members by name.
      CreateMap<SolnoRia.MicrophoneGlobalSettings, MicrophoneGlobalSettings>();
      CreateMap<EventPublisher.SpeechTimeType, SpeechTimeType>();
      CreateMap<EventPublisher.SpeechTimeSettings, SpeechTimeSettings>();
    }
    
    /// <summary>
    /// Group maps to MicMode.Request, while Request maps to OnlyRequest. Any unlisted value
    /// defaults to DirectSpeak.
    /// </summary>
    private MicMode TranslateMicrophoneMode(MicrophoneMode value)
    {
      switch (value)
      {
        case MicrophoneMode.Direct_Access: return MicMode.DirectSpeak;
        case MicrophoneMode.Request: return MicMode.OnlyRequest;
        case MicrophoneMode.Other: return MicMode.Operator;
        case MicrophoneMode.Group: return MicMode.Request;
      }
      return MicMode.DirectSpeak;
    }

    /// <summary>
    /// Any unlisted value defaults to Toggle.
    /// </summary>
    private ActivatedType TranslateActivatedType(MicrophoneActivationType value)
    {
      switch (value)
      {
        case MicrophoneActivationType.Vox: return ActivatedType.Voice;
        case MicrophoneActivationType.Push: return ActivatedType.Push;
        case MicrophoneActivationType.Toggle: return ActivatedType.Toggle;
      }
      return ActivatedType.Toggle;
    }

    /// <summary>
    /// Yields true only for On. Off and every other value give false.
    /// </summary>
    private bool TranslateNextpersonspeak(NextPersonToSpeakIndication value)
    {
      switch (value)
      {
        case NextPersonToSpeakIndication.On: return true;
        case NextPersonToSpeakIndication.Off:
        default: return false;
      }
    }

    /// <summary>
    /// Inverts the translation above, so the four listed modes round-trip exactly. Vox or any other
    /// value becomes Direct_Access.
    /// </summary>
    private MicrophoneMode TranslateMicrophoneMode(MicMode value)
    {
      switch (value)
      {
        case MicMode.OnlyRequest: return MicrophoneMode.Request;
        case MicMode.Operator: return MicrophoneMode.Other;
        case MicMode.Request: return MicrophoneMode.Group;
        case MicMode.DirectSpeak:
        default: return MicrophoneMode.Direct_Access;
      }
    }

    /// <summary>
    /// Inverse of the activation translation above. Any other value becomes Toggle.
    /// </summary>
    private MicrophoneActivationType TranslateActivatedType(ActivatedType value)
    {
      switch (value)
      {
        case ActivatedType.Voice: return MicrophoneActivationType.Vox;
        case ActivatedType.Push: return MicrophoneActivationType.Push;
        case ActivatedType.Toggle:
        default: return MicrophoneActivationType.Toggle;
      }
    }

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
