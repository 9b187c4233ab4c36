/*
 * Prepares clients and devices for a configured meeting. After loading it with agenda and meeting
 * users, it sends fingerprints, applies microphone settings, clears discussions for
 * participant-mandatory meetings, and publishes meeting info, groups, delegates and units to Cd.
 * Then empty or absent seats may lose discussion capability, the incoming status goes to Multicos,
 * and the card reader is reset. A missing meeting stops every step.
 */
using System.Linq;
using AutoMapper;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory;
using SolnoRia.Processor.Extensions;
using SolnoRia.ClientFramework.Services.Discussion;
using ServerShared.UniCosPlugin;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingPrepared : NotifyMeetingInfo, INotifyMeetingInfo
    {
        public NotifyMeetingPrepared(DataDealer dealer)
            : base(dealer)
        {
        }

        public void Send(NotifyMeetingStatusChangedToUniCos message)
        {
            Meeting meeting = _dealer.Data.Meetings.GetMeeting(message.MeetingId,
                MeetingOptions.Agenda | MeetingOptions.MeetingUsers);

            if (meeting == null)
            {
                return;
            }

            if (meeting.IsFingerprintEnabled)
            {
                // This calls Send, not Clear: delegate fingerprints are pushed here, and only the
                // factory's SendOfFixedSeatingMeeting choice actually sends anything.
                SendFingerprintDataFactory.Create(_dealer.NotifyToSystem, meeting).Send();
            }

            // Without conference settings, the microphone global settings are left untouched.
            if (meeting.ConferenceSettings != null)
            {
                _dealer.MicrophoneManager.RequestChangeMicrophoneGlobalSettings(meeting.ConferenceSettings.ToGlobalSettings());
            }

            if (meeting.IsParticipantMandatory)
            {
                Service<IDiscussionService>.Use(service =>
                {
                    service.ClearAll();
                });
            }
            
            _dealer.UnicosInterfaceLanguageManagement.NotifyUnicosInterfaceLanguage();
             
            // An unset MeetingAuthenticationMod or MeetingAuthenticationType is passed on as 0.
            _dealer.NotifyToSystem.NotifyMeetingInfoToCd(meeting.Title, meeting.Description, 
                _dealer.Data.Meetings.CreateMeetingAuthenticationMode(meeting.MeetingAuthenticationMod ?? default(int), 
                    meeting.CoconAuthenticationMode), meeting.MeetingAuthenticationType ?? default(int), 
                    meeting.LoginAuthenticationType);
             
            // Groups and delegates are each ordered by name, and every delegate is paired with its
            // seat. The fixed-seat flag is true if either authentication mode is
            // FixedSeatNoAuthentication; an unset MeetingAuthenticationMod never matches.
            _dealer.NotifyToSystem.NotifyAllDelegateInfoToCd(meeting.MeetingGroups.Select(MeetingTranslator.TranslateMeetingGroupToUnicosGroupData)
                .OrderBy(g => g.Name)
                .ToList(), meeting.MeetingUsers.Select(meetingDelegate => MeetingTranslator.TranslateMeetingDelegateToUnicosDelegateData(meetingDelegate,
                        _dealer.LoginData.FetchSeatByMeetingDelegateId(meetingDelegate.Id),
                        meeting.MeetingAuthenticationMod == (int)MeetingAuthenticationMode.FixedSeatNoAuthentication ||
                        meeting.CoconAuthenticationMode == (int)MeetingAuthenticationMode.FixedSeatNoAuthentication)
                    ).OrderBy(x => x.Name).ToList(),
                    _dealer.Data.Meetings.GetUnitWithSeats().Select(x => MeetingTranslator.TranslateUnitToUnicosUnit(x.SystemUnitId, _dealer.LoginData.FetchSeatBySystemUnitId(x.SystemUnitId))).ToList());

            // DisableDiscussionCapabilityFactory decides, from the participant-mandatory flag and
            // both authentication modes, which seats lose discussion capability.
            DisableDiscussionCapabilityFactory.Create(_dealer, meeting).Send();

            _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(message.MeetingId, message.Status);

            _dealer.BadgeManager.ResetCardReader();
        }
    }
}
