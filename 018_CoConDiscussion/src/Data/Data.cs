/*
 * Plain property bags that DiscussionService and the module classes pass back and forth.
 * DiscussionSettings nests a MicrophoneModeSettings and is converted to and from
 * RoomConferenceSettings. AudioInputState carries one seat's microphone state as text.
 * SeatPropertiesInfo pairs a seat id with the SeatProperties built from a role. LedInfo is the
 * argument of EducationErsModule.SetLed, and MicrophoneLedBlinkingInfo is built by
 * DiscussionService.SetMicrophoneLedBlinking.
 */
using System.Collections.Generic;
using CoCon.Discussion.Models;

namespace CoCon.Discussion.Data
{    
    public class DefaultChannelSelectorVolumeInfo
    {
        public int gain { get; set; }
    }

    public class MicrophoneModeSettings
    {
        public string Micm { get; set; }
        public int Maxm { get; set; }
        public string Actt { get; set; }
        public bool Reply { get; set; }
        public bool Req_session_closed { get; set; }
    }

    public class DiscussionSettings
    {
        public MicrophoneModeSettings Mic_mode_sett { get; set; }
        public bool Cancel_req { get; set; }
        public bool Low_headphone { get; set; }        
        public bool Sw_off_mic { get; set; }
        public bool Override { get; set; }
        public string Button_reply { get; set; }
        public string Led_color_on { get; set; }
        public string Led_color_request { get; set; }
        public string Led_color_reply { get; set; }
        public string Led_color_inactive { get; set; }
        /// <summary>
        /// When this reads as Off in ToRoomConferenceSettings, the public LedInactive becomes Off
        /// whatever Led_color_inactive holds.
        /// </summary>
        public string Led_state_inactive { get; set; }
        public string Led_state_next_in_line { get; set; }
    }

    public class LedInfo
    {
        public int Uid { get; set; }
        public List<Led> Leds { get; set; }
    }

    public class Led
    {
        public string Name { get; set; }
        public string Color { get; set; }
        public string Blink { get; set; }
    }

    public class MicrophoneLedBlinkingInfo
    {
        public int Seat_id { get; set; }
        public bool En { get; set; }
    }

    public class SeatProperties
    {
        public bool Chairman { get; set; }
        public string Role { get; set; }

        /// <summary>
        /// Role is the lowercased enum name, and Chairman is set only for the chairman role. For
        /// example, SeatRoleType.Vip gives Role "vip" and Chairman false, while
        /// SeatRoleType.Chairman gives "chairman" and true.
        /// </summary>
        public SeatProperties(SeatRoleType role)
        {
            this.Role = role.ToString().ToLower();
            this.Chairman = role == SeatRoleType.Chairman;
        }
    }

    public class SeatPropertiesInfo
    {
        public int Seat_Id { get; set; }
        public SeatProperties Props { get; set; }
    }

    public class AudioInputState
    {
        public int Seat_Id { get; set; }
        /// <summary>
        /// DiscussionService writes and matches the texts "on", "off", "request", "requeston",
        /// "reply" and "replyrequest".
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// ToUnit builds instances through an object initializer, which needs this parameterless
        /// constructor.
        /// </summary>
        public AudioInputState()
        {
        }

        public AudioInputState(int seatId, string state)
        {
            Seat_Id = seatId;
            State = state;
        }
    }
}
