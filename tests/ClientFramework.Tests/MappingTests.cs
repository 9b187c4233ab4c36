/*
 * Builds a mapper from DiscussionMappingProfile alone and checks how a seat's microphone state is
 * translated between the discussion service's types, the event publisher's enum and the client's
 * enum.
 */
using AutoMapper;
using SolnoRia.ClientFramework.Mapping;
using Discussion = SolnoRia.ClientFramework.Services.Discussion;
using EventPublisher = SolnoRia.ClientFramework.EventPublisher;
using Xunit;

public class MappingTests
{
    [Fact]
    public void A_seat_requesting_to_speak_shows_the_request_whatever_its_microphone_state()
    {
        var mapper = new MapperConfiguration(cfg => cfg.AddProfile<DiscussionMappingProfile>()).CreateMapper();

        // A pending request outranks the microphone being on: MicrophoneState is On, yet the
        // expected result is Request.
        var state = mapper.Map<EventPublisher.MicrophoneState>(new Discussion.SeatMicrophoneState
        {
            MicrophoneState = Discussion.MicrophoneState.On,
            IsRequestingToSpeak = true,
            IsRequestingToReply = true
        });

        Assert.Equal(EventPublisher.MicrophoneState.Request, state);
    }

    [Fact]
    public void A_seat_the_operator_switches_on_reaches_the_discussion_service_and_its_state_comes_back_to_the_seat()
    {
        var mapper = new MapperConfiguration(cfg => cfg.AddProfile<DiscussionMappingProfile>()).CreateMapper();

        // As MicrophoneVm.SetMicrophoneState and RefreshMicrophoneStates translate the seats' states.
        Assert.Equal(Discussion.MicrophoneState.On, mapper.Map<Discussion.SeatMicrophoneState>(SolnoRia.MicrophoneState.On).MicrophoneState);
        // Only IsRequestingToSpeak is set, and the microphone state is left at its default, yet
        // the seat still maps to Request.
        Assert.Equal(SolnoRia.MicrophoneState.Request, mapper.Map<SolnoRia.MicrophoneState>(new Discussion.SeatMicrophoneState { IsRequestingToSpeak = true }));
    }
}
