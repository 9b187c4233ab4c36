/*
 * Holds seats keyed by seat Id with the time each was added, and returns seats, Ids, numbers or a
 * count, oldest first. It also declares two events, one for speech time and one for speech-time
 * state on a seat, which are raised through its protected On methods. Every member except the
 * constructor locks on the SpeakerListItem type object, which all SpeakerList instances share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.DataModels.Microphone
{
    public class SpeakerList
    {
        public Dictionary<Guid, SpeakerListItem> List { get; set; }

        public bool SendOutEventsForSpeechTime { get; set; }

        public delegate void SpeechTimeOnMicrophoneChangedHandler(Seat s, TimeSpan timeRemaining);

        public event SpeechTimeOnMicrophoneChangedHandler SpeechTimeOnMicrophoneChanged;

        /// <summary>
        /// The null-conditional invoke skips raising the event when nothing is subscribed.
        /// </summary>
        protected void OnSpeechTimeOnMicrophoneChanged(Seat s, TimeSpan timeRemaining)
        {
            SpeechTimeOnMicrophoneChanged?.Invoke(s, timeRemaining);
        }

        public delegate void SpeechTimeStateOnMicrophoneChangedHandler(Seat s, SpeechTimeState state);

        public event SpeechTimeStateOnMicrophoneChangedHandler SpeechTimeStateOnMicrophoneChanged;

        protected void OnSpeechTimeStateOnMicrophoneChanged(Seat s, SpeechTimeState state)
        {
            SpeechTimeStateOnMicrophoneChanged?.Invoke(s, state);
        }

        public SpeakerList()
        {
            this.List = new Dictionary<Guid, SpeakerListItem>();
        }

        public void Add(Seat s)
        {
            lock (typeof(SpeakerListItem))
            {
                if (!this.List.ContainsKey(s.Id))
                {
                    // Each added seat gets a new SpeakerListItem with its own speech-time timer,
                    // and a seat that is already listed is left untouched.
                    this.List.Add(s.Id, new SpeakerListItem(s));
                }
            }
        }

        public void Remove(Seat s)
        {
            lock (typeof(SpeakerListItem))
            {
                // Removing a seat that is not listed does nothing.
                if (this.List.ContainsKey(s.Id))
                {
                    this.List.Remove(s.Id);
                }
            }
        }

        public void Remove(Guid seatId)
        {
            lock (typeof(SpeakerListItem))
            {
                if (this.List.ContainsKey(seatId))
                {
                    this.List.Remove(seatId);
                }
            }
        }

        public void Clear()
        {
            lock (typeof(SpeakerListItem))
            {
                this.List.Clear();
            }
        }

        public bool Contains(Seat s)
        {
            lock (typeof(SpeakerListItem))
            {
                return this.List.ContainsKey(s.Id);
            }
        }

        public bool Contains(Guid seatId)
        {
            lock (typeof(SpeakerListItem))
            {
                return this.List.ContainsKey(seatId);
            }
        }

        public List<Seat> GetSeats()
        {
            lock (typeof(SpeakerListItem))
            {
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat).ToList();
            }
        }

        public Guid[] GetSeatIds()
        {
            lock (typeof(SpeakerListItem))
            {
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Id).ToArray();
            }
        }

        public Guid[] GetNonchairmenSeatIds()
        {
            lock (typeof(SpeakerListItem))
            {
                // Leaves out seats whose SpeakPriority equals the ByPass value, then orders the
                // rest by add time; if A and C have other priorities and B has ByPass, adding A,
                // B, C gives [A, C].
                return List.Values.Where(x => x.Seat.SpeakPriority != (int)SeatUnitSpeakPriority.ByPass).OrderBy(x => x.Timestamp).Select(x => x.Seat.Id).ToArray();
            }
        }

        public int[] GetSeatNrs()
        {
            lock (typeof(SpeakerListItem))
            {
                // A seat with no Number is reported as 0.
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Number.HasValue ? x.Seat.Number.Value : 0).ToArray();
            }
        }

        public int GetCount()
        {
            lock (typeof(SpeakerListItem))
            {
                // The count is read under the same lock as the writers, so it reflects a completed
                // add or remove.
                return List.Count;
            }
        }
    }
}
