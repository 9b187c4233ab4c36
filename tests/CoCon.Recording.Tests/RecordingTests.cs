/*
 * Checks both paths of the recording state that host.Unit pushes under recording/current_state.
 * The REST GET returns that value as a JSON string. Each change is also published as a
 * RecordingStateChanged event.
 */
using System.Threading.Tasks;
using CoCon.Framework.Events.Application;
using CoCon.Recording.Events;
using CoCon.Tests;
using Xunit;

namespace CoCon.Recording.Tests
{
    public class RecordingTests
    {
        [Fact]
        public async Task GetRecording_AnswersTheUnitsCurrentState()
        {
            using (var host = new TestRoomService(new RecordingModule()))
            {
                host.Unit.Push("recording", "current_state", "recording");

                Assert.Equal("\"recording\"", await host.Http.GetStringAsync("api/v2/Recording"));
            }
        }

        [Fact]
        public async Task StatePushedByTheUnit_IsPublishedAsRecordingStateChanged()
        {
            using (var host = new TestRoomService(new RecordingModule()))
            {
                var changed = new TaskCompletionSource<RecordingStateChanged>();
                host.Resolve<IApplicationEventPublisher>().Subscribe<RecordingStateChanged>((e, token) =>
                {
                    // TrySetResult keeps only the first event, and later pushes don't throw.
                    changed.TrySetResult(e);
                    return Task.CompletedTask;
                });

                host.Unit.Push("recording", "current_state", "paused");

                // A 5-second delay bounds the wait, so a missing event fails the test instead of
                // hanging it.
                Assert.Same(changed.Task, await Task.WhenAny(changed.Task, Task.Delay(5000)));
                Assert.Equal("paused", (await changed.Task).State);
            }
        }
    }
}
