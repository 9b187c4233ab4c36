namespace SolnoRia.ClientFramework.Service
{
    /// <summary>
    /// Badge reader state of a unit.
    /// </summary>
    public enum Status
    {
        Disable,
        Enable,
        SENSING
    }

    /// <summary>
    /// What the badge in a seat's reader is.
    /// </summary>
    public enum BadgeStatus
    {
        NotInsert,
        Off,
        Yellow,
        CorrectBadge,
        WrongBadge,
        AuthorityBadgeIn
    }

    /// <summary>
    /// Which screen a synoptic node is shown in, and so what may be done with it there.
    /// </summary>
    public enum NodeEditType
    {
        Undefined,
        Read,
        Edit,
        MeetingPreparation,
        MeetingManager,
        SynopticEditor
    }
}
