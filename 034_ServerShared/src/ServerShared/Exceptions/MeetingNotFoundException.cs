/*
 * Signals that no meeting exists for an id. The int overload embeds the meeting id in the message,
 * and the others mirror the standard Exception constructors.
 */
using System;

namespace ServerShared.Exceptions
{
    public class MeetingNotFoundException : Exception
    {
        public MeetingNotFoundException()
        {
        }

        public MeetingNotFoundException(int meetingId)
            : base($"Meeting id = {meetingId} not found")
        {
        }

        public MeetingNotFoundException(string message)
            : base(message)
        {
        }

        public MeetingNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
