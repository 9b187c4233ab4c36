namespace CoCon.Meeting
{
    // The settings a meeting scheduled over REST gets (the meeting's int columns). Logo and NameplateBackground are
    // the bitmaps and 2 the agenda edit option the clients give a new meeting; SeatingPlan and SpeakingPrivilege are
    // the 0 a new meeting has.

    internal enum AgendaItemEditOption { Meeting = 2 }

    internal enum MeetingBitmap { Logo = 1, NameplateBackground = 2 }

    internal enum MeetingAuthenticationMod { SeatingPlan = 0 }

    internal enum MeetingAuthenticationType { SpeakingPrivilege = 0 }
}
