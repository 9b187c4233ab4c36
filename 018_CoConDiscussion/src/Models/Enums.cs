/*
 * Enumerations used by the public models, which DiscussionService converts to and from the
 * module's text fields. Several conversions depend on member order, because
 * ToRoomConferenceSettings casts integers to NextPersonToSpeakIndication.
 */
namespace CoCon.Discussion.Models
{
    public enum LedBlinkingPace
    {
        Medium,
        On,
        Off,
        Fast,
        Slow
    }

    public enum LedColors
    {
        Red,
        Green
    }

    public enum LedInactive
    {
        Off,
        Red,
        Green
    }

    public enum LedState
    {
        On,
        Off
    }

    public enum LedType
    {
        Mic,
        Ring
    }

    public enum MicrophoneActivationType
    {
        Toggle,
        Push,
        Vox
    }

    public enum MicrophoneMode
    {
        Direct_Access,
        Request,
        Group,
        Other
    }

    public enum MicrophoneState
    {
        On,
        Off
    }

    /// <summary>
    /// ToRoomConferenceSettings casts 0 to On and 1 to Off, so swapping these members would invert
    /// the indication.
    /// </summary>
    public enum NextPersonToSpeakIndication
    {
        On,
        Off
    }

    public enum ReplyButtons
    {
        Prior,
        Next
    }

    /// <summary>
    /// SeatProperties sends these names lowercased as the role text, for example "chairman".
    /// </summary>
    public enum SeatRoleType
    {
        Delegate,
        Vip,
        Chairman
    }
}
