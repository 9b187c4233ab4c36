/*
 * Registers AutoMapper conversions from data-access and shared types to the processor's and API
 * client's models. Meeting state, audio input state and delegate seat status collapse into smaller
 * status enums, and authority records move between AuthorityInfo, AuthorityModel and the API
 * client's AuthorityData. The Translate extension runs any of these through the static Mapper, so
 * the static configuration must hold this profile before it is called. MeetingSeat uses it to turn
 * a seat status into a SeatStatus.
 */
using AutoMapper;
using SolnoRia.DataAccess;
using CoConServiceApiClient.Model;
using ServerShared;
using ServerShared.MicStateSharedNs;
using System;
using System.Linq;
using AuthorityData = CoConServiceApiClient.Model.AuthorityData;

namespace SolnoRia.Processor.Mapping
{
    public class MeetingConfigurationProfile : Profile
    {
        public MeetingConfigurationProfile()
        {
            // Any state not listed, including values added later, maps to Ended.
            CreateMap<MultiCosMeetingState, MeetingStatus>()
                .ConvertUsing((value, _) =>
                {
                    switch (value)
                    {
                        case MultiCosMeetingState.NotSet:
                            return MeetingStatus.None;
                        case MultiCosMeetingState.Running:
                            return MeetingStatus.Running;
                        case MultiCosMeetingState.Pause:
                            return MeetingStatus.Paused;
                        default:
                            return MeetingStatus.Ended;
                    }
                });
            // Several input states collapse onto one microphone state: Request and RequestOn both
            // give Request, and Reply and ReplyRequest both give ReplyRequest. NotSet is reported
            // as Installed, and only unlisted values give Unknown.
            CreateMap<AudioInputState, MicrophoneState>()
                .ConvertUsing((value, _) =>
                {
                    switch (value)
                    {
                        case AudioInputState.NotSet:
                            return MicrophoneState.Installed;
                        case AudioInputState.On:
                            return MicrophoneState.On;
                        case AudioInputState.Off:
                            return MicrophoneState.Off;
                        case AudioInputState.Request:
                        case AudioInputState.RequestOn:
                            return MicrophoneState.Request;
                        case AudioInputState.Reply:
                        case AudioInputState.ReplyRequest:
                            return MicrophoneState.ReplyRequest;
                        case AudioInputState.ReOpenMicrophone:
                        case AudioInputState.OtherExclusiveInputAvailable:
                            return MicrophoneState.OtherAudioInputOpened;
                        case AudioInputState.CompaqOpened:
                            return MicrophoneState.AudioInputOpenedInOtherComp;
                        default:
                            return MicrophoneState.Unknown;
                    }
                });

            CreateMap<DelegateOnSeatStatus, SeatStatus>()
                .ConvertUsing((value, _) =>
                {
                    switch (value)
                    {
                        // Presence via an authority badge is reported as plain DelegatePresent, so
                        // SeatStatus does not carry the badge distinction.
                        case DelegateOnSeatStatus.DelegatePresent:
                        case DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge:
                            return SeatStatus.DelegatePresent;        
                        case DelegateOnSeatStatus.WrongCredentialsEntered:
                            return SeatStatus.WrongCredentialsEntered;
                        case DelegateOnSeatStatus.VotingStartedNoBadge:
                            return SeatStatus.VotingStartedNoBadge;
                        case DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn:
                            return SeatStatus.VotingStartedAuthorityBadgeIn;
                        case DelegateOnSeatStatus.VotingStartedWrongBadgeIn:
                            return SeatStatus.VotingStartedWrongBadgeIn;
                        case DelegateOnSeatStatus.NoDelegatePresent:
                        default:
                            // Any status not listed is reported as NoDelegatePresent.
                            return SeatStatus.NoDelegatePresent;
                    }
                });

            // The string ids are parsed with int.Parse, which throws on null or non-numeric text,
            // so Id, DelegateFromId and DelegateToId must hold numbers. A null or empty MeetingId
            // becomes null instead of being parsed, and a null IsTimePeriod becomes false. Type
            // must have a value because .Value is read.
            CreateMap<AuthorityInfo, AuthorityModel>()
                .ConvertUsing(value => new AuthorityModel
                {
                    Id = int.Parse(value.Id),
                    From = value.StartTime,
                    To = value.EndTime,
                    AuthorityBadgeNumber = value.BadgeNumber,
                    IsTimePeriod = value.IsTimePeriod.GetValueOrDefault(),
                    MeetingId = (string.IsNullOrEmpty(value.MeetingId) ? (int?)null : int.Parse(value.MeetingId)),
                    FromDelegateId = int.Parse(value.DelegateFromId),
                    ToDelegateId = int.Parse(value.DelegateToId),
                    Type = (AuthorityRegistrationType)value.Type.Value
                });

            // Inverse of the mapping above: ids become strings and a null MeetingId becomes an
            // empty string, so an empty MeetingId survives a round trip through AuthorityModel.
            // The enum cast goes by numeric value, so AuthorityRegistrationType and
            // AuthorityData.TypeEnum must keep the same numbering.
            CreateMap<AuthorityModel, AuthorityData>()
                .ConvertUsing(value => new AuthorityData
                {
                    DelegateFromId = value.FromDelegateId.ToString(),
                    DelegateToId = value.ToDelegateId.ToString(),
                    BadgeNumber = value.AuthorityBadgeNumber,
                    IsTimePeriod = value.IsTimePeriod,
                    MeetingId = value.MeetingId.HasValue ? value.MeetingId.ToString() : string.Empty,
                    Type = (AuthorityData.TypeEnum)value.Type,
                    StartTime = value.From,
                    EndTime = value.To,
                });

            // The string fields are copied straight across without parsing, so unlike the path
            // through AuthorityModel, a non-numeric id or MeetingId passes through unchanged.
            CreateMap<AuthorityInfo, AuthorityData>()
                .ConvertUsing(value => new AuthorityData
                {
                    DelegateFromId = value.DelegateFromId,
                    DelegateToId = value.DelegateToId,
                    BadgeNumber = value.BadgeNumber,
                    IsTimePeriod = value.IsTimePeriod,
                    EndTime = value.EndTime,
                    StartTime = value.StartTime,
                    MeetingId = value.MeetingId,
                    Type = (AuthorityData.TypeEnum)value.Type,
                });
        }
    }

    public static class TranslatorExtensions
    {
        /// <summary>
        /// Maps any object to T through the static Mapper. The source's runtime type selects the
        /// map, and a type pair with no registered map makes Map throw.
        /// </summary>
        public static T Translate<T>(this object from)
        {
            return Mapper.Map<T>(from);
        }
    }
}
