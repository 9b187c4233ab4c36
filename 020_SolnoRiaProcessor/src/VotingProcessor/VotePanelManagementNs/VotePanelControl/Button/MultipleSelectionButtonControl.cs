/*
 * Decides, for a vote that allows several choices, which option buttons on a seat's panel are
 * enabled and how each option light shows. It works from the choices kept in the shared cache and
 * from two display settings. HandleButtons records every press it receives, so a press past the
 * limit is refused only if CanProcessEvent is asked first. HandleLeds also reads the cache, while
 * RetrieveLeds and RetrieveButtons work from a given array of chosen buttons. Result keys are
 * option choices, and the matching button number is the key plus one.
 */
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Led;

namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Button
{
    using System.Collections.Generic;
    using System.Linq;
    using Cache;
    using ServerShared;

    public class MultipleSelectionButtonControl : IVoteButtonControl, IVoteLedControl
    {
        /// <summary>
        /// Read only by RetrieveLeds and RetrieveButtons, which have no cache record; the other
        /// methods use the record's AllowSelect. The adapter passes the same number to the cache.
        /// </summary>
        private readonly int allowMultipleSelectionNumber = 0;
        private readonly VotingIndication votingIndication;
        private readonly SeeVotingIndividualResults seeVotingIndividualResults;
        private readonly IMultipleSelectionCache cache;

        /// <summary>
        /// True when the panel may show which options were chosen, either by the individual results
        /// setting or by the real-choice indication.
        /// </summary>
        private bool canSeeVotingIndication
        {
            get
            {
                return seeVotingIndividualResults == SeeVotingIndividualResults.All ||
                       votingIndication == VotingIndication.RealChoice;
            }
        }

        public MultipleSelectionButtonControl(int number, VotingIndication indication,
            SeeVotingIndividualResults seeIndividualResults, IMultipleSelectionCache multipleSelectionCache)
        {
            allowMultipleSelectionNumber = number;
            votingIndication = indication;
            seeVotingIndividualResults = seeIndividualResults;
            cache = multipleSelectionCache;
        }

        public Dictionary<int, bool> HandleButtons(int systemUnitId, int buttonNumber, ICollection<int> optionBtns)
        {
            // Recording the press first lets the readback below reflect it.
            cache.Vote(systemUnitId, buttonNumber);

            // Null is returned when choices may not be shown or the seat has no record.
            if (canSeeVotingIndication)
            {
                var cEvent = cache.Find(systemUnitId);
                if (cEvent != null)
                {
                    var result = new Dictionary<int, bool>();
                    // For example, with limit 2, buttons 1 and 3 chosen and keys 0 to 3, keys 0
                    // and 2 are true and keys 1 and 3 are false.
                    foreach (var b in optionBtns)
                    {
                        // Chosen options stay enabled so they can be pressed again to withdraw;
                        // others are enabled only while fewer than the allowed number are chosen,
                        // or always with a limit of 1, where a press replaces the choice.
                        if (cEvent.Contains(b + 1))
                            result.Add(b, true);
                        else
                            result.Add(b, cEvent.AllowSelect);
                    }
                    return result;
                }
            }
            return null;
        }

        public bool CanProcessEvent(int systemUnitId, int buttonNumber)
        {
            var buttonevent = cache.Find(systemUnitId);
            // A seat with no record is let through for its first press. With limit 2 and buttons 1
            // and 3 chosen, pressing 3 to withdraw is allowed, but pressing 2 is refused.
            if (buttonevent == null
                || buttonevent.AllowSelect
                || buttonevent.Contains(buttonNumber))
            {
                return true;
            }
            return false;
        }

        public Dictionary<int, LedBlink> HandleLeds(int systemUnitId, int buttonNumber, ICollection<int> optionBtns)
        {
            var result = new Dictionary<int, LedBlink>();
            var cEvent = cache.Find(systemUnitId);
            // A seat with no choices yet shows all options lit normally, unless indication is None,
            // which leaves the lights unchanged.
            if (cEvent == null || cEvent.IsEmpty)
            {
                if (canSeeVotingIndication || votingIndication == VotingIndication.Vote)
                {
                    foreach (var b in optionBtns)
                    {
                        result.Add(b, LedBlink.On);
                    }
                }
            }
            else if (canSeeVotingIndication)
            {
                // With limit 2 and buttons 1 and 3 chosen, keys 0 and 2 blink and keys 1 and 3 are
                // off. After withdrawing 3, key 0 blinks and keys 1, 2 and 3 are on.
                foreach (var b in optionBtns)
                {
                    var led = LedBlink.Off;
                    if (cEvent.Contains(b + 1))
                    {
                        led = LedBlink.Blink;
                    }
                    else if (cEvent.AllowSelect)
                    {
                        led = LedBlink.On;
                    }

                    result.Add(b, led);
                }
            }
            else if (votingIndication == VotingIndication.Vote)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.Blink);
                }
            }
            return result;
        }

        public Dictionary<int, LedBlink> RetrieveLeds(int[] buttonNumbers, ICollection<int> optionBtns)
        {
            var result = new Dictionary<int, LedBlink>();

            // With no choices, every light is on whatever the settings. HandleLeds instead returns
            // an empty map for indication None when individual results are hidden.
            if (buttonNumbers == null || buttonNumbers.Length == 0)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.On);
                }
            }
            else if (canSeeVotingIndication)
            {
                foreach (var b in optionBtns)
                {
                    var led = LedBlink.Off;
                    if (buttonNumbers.ToList().Contains(b + 1))
                    {
                        led = LedBlink.Blink;
                    }
                    else if (buttonNumbers.Length < allowMultipleSelectionNumber || allowMultipleSelectionNumber == 1)
                    {
                        led = LedBlink.On;
                    }

                    result.Add(b, led);
                }
            }
            else if (votingIndication == VotingIndication.Vote)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.Blink);
                }
            }
            else if (votingIndication == VotingIndication.None)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.On);
                }
            }
            return result;
        }

        public Dictionary<int, bool> RetrieveButtons(int[] buttonNumbers, ICollection<int> optionBtns)
        {
            var result = new Dictionary<int, bool>();
            foreach (var b in optionBtns)
            {
                // Unlike HandleButtons, this ignores the display settings and always returns a
                // full map.
                if (buttonNumbers.Contains(b + 1))
                {
                    result.Add(b, true);
                }
                else
                {
                    // buttonNumbers must not be null; an unchosen option is enabled only while the
                    // count is below the limit, or with a limit of 1, where it replaces the choice.
                    result.Add(b, buttonNumbers.Length < allowMultipleSelectionNumber || allowMultipleSelectionNumber == 1);
                }
            }
            return result;
        }
    }
}
