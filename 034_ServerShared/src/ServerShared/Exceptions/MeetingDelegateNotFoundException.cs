/*
 * Signals that a meeting delegate id could not be found. The int overload puts the id into the
 * message, and the other three constructors pass straight to Exception.
 */
using System;

namespace ServerShared.Exceptions
{
    public class MeetingDelegateNotFoundException : Exception
    {
        public MeetingDelegateNotFoundException()
        {
        }

        public MeetingDelegateNotFoundException(int delegateId)
            : base($"Meetinguser delegate id = {delegateId} not found")
        {
        }

        public MeetingDelegateNotFoundException(string message)
            : base(message)
        {
        }

        public MeetingDelegateNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
