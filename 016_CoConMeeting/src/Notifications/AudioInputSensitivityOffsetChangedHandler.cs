/*
 * A MediatR notification and its handler: the handler stores a seat's input sensitivity offset for
 * the current meeting through ICoCoSService, then publishes SeatSensitivityOffsetChanged with the
 * same seat and value. Nothing happens when there is no current meeting or the offsets array is
 * empty. Only index 0 of the array is used; any further offsets are ignored.
 */
using System.Threading;
using System.Threading.Tasks;
using SolnoRia.ClientFramework.Service;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Legacy;
using CoCon.Meeting.Events;
using MediatR;

namespace CoCon.Meeting.Notifications
{
    public class AudioInputSensitivityOffsetChanged : INotification
    {
        public int  SeatId { get; set; }
        public int[] InputSensitivityOffsets { get; set; }

        public AudioInputSensitivityOffsetChanged(int seatId, int[] inputSensitivityOffsets)
        {
            SeatId = seatId;
            InputSensitivityOffsets = inputSensitivityOffsets;
        }
    }

    public class AudioInputSensitivityOffsetChangedHandler : INotificationHandler<AudioInputSensitivityOffsetChanged>
    {
        private readonly ICoCoSService _coCoSService;
        private readonly IApplicationEventPublisher _eventPublisher;

        #region Constructor

        public AudioInputSensitivityOffsetChangedHandler(
            ICoCoSService coCoSService,
            IApplicationEventPublisher eventPublisher)
        {
            _coCoSService = coCoSService;
            _eventPublisher = eventPublisher;
        }

        #endregion

        public async Task Handle(AudioInputSensitivityOffsetChanged notification, CancellationToken cancellationToken)
        {
            var meetingId = _coCoSService.GetCurrentMeetingId();
            // A null or empty current meeting id drops the notification before anything is parsed
            // or stored.
            if (string.IsNullOrEmpty(meetingId))
            {
                return;
            }

            if (notification.InputSensitivityOffsets.Length != 0)
            {
                // int.Parse throws FormatException on a non-numeric meeting id. The event is
                // published only after this await completes, so a failed store publishes nothing.
                await _coCoSService.MeetingSetSeatSensitivityOffsetAsync(int.Parse(meetingId),notification.SeatId, notification.InputSensitivityOffsets[0] );
                await _eventPublisher.Publish(new SeatSensitivityOffsetChanged()
                {
                    MeetingId = meetingId,
                    SeatNumber =  notification.SeatId,
                    SensitivityOffset = notification.InputSensitivityOffsets[0]
                });
            }
        }
    }
}
