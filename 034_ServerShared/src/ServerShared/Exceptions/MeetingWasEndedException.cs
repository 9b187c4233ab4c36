/*
 * Signals an operation on a meeting that has already ended. The int overload embeds the meeting id
 * in the message, and the other constructors forward to Exception unchanged.
 */
using System;

namespace ServerShared.Exceptions
{
    public class MeetingWasEndedException : Exception
    {
        public MeetingWasEndedException()
        {
        }

        public MeetingWasEndedException(int meetingId)
            : base($"Meeting id = {meetingId} was ended")
        {
        }

        public MeetingWasEndedException(string message)
            : base(message)
        {
        }

        public MeetingWasEndedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
