/*
 * Shared enumerations for registration type, LED blink mode, colour and name, fingerprint data
 * format and logging levels; members without a value number on from the member before.
 */
using System;
using System.ComponentModel;

namespace ServerShared {
    public enum AuthorityRegistrationType {
	    None = 0,
        VoteDuplication = 1,
        PreRegistration = 2,
        PreRegistrationViaAuthorityBadge = 3,
        /// <summary>
        /// CharimanRegistration, GuestsRegistration and MEETINGDELEGATE follow 3, so they take 4, 5
        /// and 6.
        /// </summary>
        CharimanRegistration,
        GuestsRegistration,
        MEETINGDELEGATE,
    }

    public enum LedBlink {
        Off = 0,
        On = 1,
        Slow = 2,
        Medium = 3,
        Fast = 4,
        /// <summary>
        /// Blink follows Fast, so it is 5.
        /// </summary>
        Blink,
    }

    public enum LedColor {
        White = 0,
        Green = 1,
        Yellow = 2,
        Red = 3,
        Magenta = 4,
        Blue = 5,
        Cyan = 6
    }

    public enum LedName {
        Mic = 0,
        Next = 1,
        Prior = 2,
        Ring = 3,
        Mute = 4
    }
	public enum FingerprintDataFormat {
		Array,
		[Description("String (deprecated)")] String,
	}

    public enum ServerLoggingLevel {
        Reduced,
        Standard,
        Normal,
    }

    public enum UnicosLoggingLevel {
        Public,
        Private,
        Confirmations,
        Off,
    }
}
