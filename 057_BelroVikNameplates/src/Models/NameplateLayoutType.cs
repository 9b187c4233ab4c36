namespace BelroVik.Nameplates.Models
{
    public enum HorizontalContentAlignment
    {
        Left,

        Center,

        Right
    }

    /// <summary>
    /// Only Template layouts are looked at by the upgrade step.
    /// </summary>
    public enum NameplateLayoutType
    {
        Template,

        Room,

        Meeting,

        Delegate,

        // The names the room, meeting and delegate layouts go by in 004 and 016.
        RoomNameplate = Room,

        OnWordNameplate = Meeting,

        MeetingCustom = Delegate
    }
}
