/*
 * Signals that a meeting user is already placed on a seat. The int overload formats the user id
 * into the message, and the rest pass straight to Exception.
 */
using System;

namespace ServerShared.Exceptions
{
    public class MeetingDelegateOccupiedException : Exception
    {
        public MeetingDelegateOccupiedException()
        {
        }

        public MeetingDelegateOccupiedException(int meetingUserId)
            : base($"Meetinguser {meetingUserId} was assigned on seat")
        {
        }

        public MeetingDelegateOccupiedException(string message)
            : base(message)
        {
        }

        public MeetingDelegateOccupiedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
