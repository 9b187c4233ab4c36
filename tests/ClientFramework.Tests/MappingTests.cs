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

        var state = mapper.Map<EventPublisher.MicrophoneState>(new Discussion.SeatMicrophoneState
        {
            MicrophoneState = Discussion.MicrophoneState.On,
            IsRequestingToSpeak = true,
            IsRequestingToReply = true
        });

        Assert.Equal(EventPublisher.MicrophoneState.Request, state);
    }
}
