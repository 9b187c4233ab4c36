/*
 * Keeps the seat pairs of intercom conversations reported on the client's shared event aggregator
 * and applies them back to seat states. Conversation and ConversationAccepted add a pair,
 * ConversationEnded removes it, and UpdateIntercomConverstion marks the seats of the remaining
 * pairs in the current synoptic as IntercomSession. Every access to the pair list goes through a
 * lock on it.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Services.EventPublisher;

namespace SolnoRia.ClientFramework.ErsViewModel
{
    /// <summary>
    /// The intercom conversations between seats that the room service's event publisher reports, so that the seats
    /// of the conversations still going on show their intercom session again after the microphone states are read anew.
    /// </summary>
    public class IntercomErsVm : IHandle<Conversation>, IHandle<ConversationAccepted>, IHandle<ConversationEnded>
    {
        private readonly ClientViewModel _viewModel;
        /// <summary>
        /// Pairs are directional, so (3, 7) and (7, 3) are separate entries.
        /// </summary>
        private readonly List<(int FromSeat, int ToSeat)> _conversations = new List<(int, int)>();

        public IntercomErsVm(ClientViewModel viewModel)
        {
            _viewModel = viewModel;
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        public void Handle(Conversation message) => Add(message.FromSeat, message.ToSeat);

        public void Handle(ConversationAccepted message) => Add(message.FromSeat, message.ToSeat);

        public void Handle(ConversationEnded message)
        {
            // Only the pair with the same direction is removed: an end reported as (7, 3) leaves
            // (3, 7) in place.
            lock (_conversations)
                _conversations.RemoveAll(c => c.FromSeat == message.FromSeat && c.ToSeat == message.ToSeat);
        }

        private void Add(int fromSeat, int toSeat)
        {
            // The Contains check keeps a conversation from being listed twice when it is first
            // requested and then accepted.
            lock (_conversations)
                if (!_conversations.Contains((fromSeat, toSeat)))
                    _conversations.Add((fromSeat, toSeat));
        }

        public void UpdateIntercomConverstion()
        {
            var seats = _viewModel.RoomData.SeatNodesInCurrentRoomSynoptic;
            if (seats == null) return;
            lock (_conversations)
            {
                // For pairs (3, 7) and (5, 9) this gives [3, 7, 5, 9]. Seats with no number, or in
                // no pair, keep their state; they are not reset.
                var inSession = _conversations.SelectMany(c => new[] { c.FromSeat, c.ToSeat }).ToList();
                foreach (var seat in seats.Where(s => s.Number.HasValue && inSession.Contains(s.Number.Value)))
                    seat.MicrophoneState = MicrophoneState.IntercomSession;
            }
        }
    }
}
