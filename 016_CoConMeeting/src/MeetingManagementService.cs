/*
 * Rejects seat sensitivity changes unless the meeting is running, then stores the offset for the
 * meeting and applies it to the seat's audio routing. Sensitivity offset change events raised by
 * the audio routing module are republished through the mediator as notifications carrying the seat
 * id and offset.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

using Autofac;

using CoCon.Meeting.Models;
using SolnoRia.ClientFramework.Service;
using CoCon.AudioRouting;
using CoCon.AudioRouting.Data;
using MediatR;
using CoCon.Meeting.Notifications;

namespace CoCon.Meeting
{
    public class MeetingManagementService : IMeetingManagementService
    {
        #region CTOR

        public MeetingManagementService(IContainer container, IAudioRoutingService audioRoutingService, AudioRoutingErsModule audioRoutingModule, MeetingTranslator meetingTranslator, IMediator mediator)
        {
            _container = container;
            _audioRoutingService = audioRoutingService;
            _audioRoutingModule = audioRoutingModule;
            _translator = meetingTranslator;
            _mediator = mediator;
            // The handler is attached once per instance; the module registers this service as a
            // single instance, so one subscription lasts for the container's lifetime.
            _audioRoutingModule.AudioInputSensitivityOffsetChanged += AudioRoutingModule_AudioInputSensitivityOffsetChanged;
        }

        private void AudioRoutingModule_AudioInputSensitivityOffsetChanged(object sender, AudioInputSensitivityOffset data)
        {
            // Carries the seat id and offset from the event data into the notification.
            _mediator.Publish(new AudioInputSensitivityOffsetChanged(data.Seat_id, data.Sensoff));
        }

        #endregion

        #region Attributes

        private IContainer _container;

        private IAudioRoutingService _audioRoutingService;
        private AudioRoutingErsModule _audioRoutingModule;

        private MeetingTranslator _translator;
        private readonly IMediator _mediator;

        #endregion

        public async Task ChangeSeatSensitivity(string meetingId, int seatNumber, int sensitivityOffset)
        {
            using (var scope = _container.BeginLifetimeScope())
            {
                ICoCoSService coConService = _container.Resolve<ICoCoSService>();
                // Int32.Parse throws FormatException for a non-numeric id such as "abc", before
                // any lookup happens.
                var serviceMeeting = coConService.GetMeetingFromCoconService(Int32.Parse(meetingId));

                // A missing meeting and any state other than Running both raise the same
                // exception, so nothing is written.
                if ( serviceMeeting == null || ( _translator.CreateMeetingState(serviceMeeting.State) != MeetingState.Running) )
                {
                     throw new ApplicationException("Not allowed to change seat sensitivity offset when meeting is not running");
                }

                // The meeting service is updated before the audio routing; if this call throws,
                // the routing offset stays unchanged.
                await coConService.MeetingSetSeatSensitivityOffsetAsync(serviceMeeting.Id, seatNumber, sensitivityOffset);

                await _audioRoutingService.SetSensitivityOffset(seatNumber, sensitivityOffset);
            }
        }
    }
}
