namespace SolnoRia.Processor
{
    // Values of the meeting, agenda, voting and seat columns that the processor names. The code shows the numbers of
    // SeatUnitSpeakPriority (RoomData writes 1 and 10) and of AllocateAbstainOptionType.Remove (VotingControl reads 2);
    // the other numbers here are only distinct.

    public enum EditOption
    {
        CurrentOnly
    }

    public enum AgendaItemEditOption
    {
        ChairmanAddAgendaItem = 1
    }

    public enum MeetingAuthenticationRule
    {
        PinAndCardReader = 1
    }

    public enum MeetingAuthenticationMod
    {
        IC = 1
    }

    public enum MeetingAuthenticationMods
    {
        UnitLoginRequired = 1
    }

    public enum CoconAuthenticationMode
    {
        NoCoConAuthentication = 0,
        PinUsbCoconNetList = 1
    }

    /// <summary>
    /// A voting agenda item's VoteState holds the name.
    /// </summary>
    public enum VoteState
    {
        Ended
    }

    public enum VotingBadgeOption
    {
        Unit
    }

    public enum AllocateAbstainOptionType
    {
        Allocate = 1,
        Remove,
        Negative
    }

    public enum SeatUnitSpeakPriority
    {
        Normal = 1,
        ByPass = 10
    }
}
