/*
 * Briefly flashes the vote LEDs of one unit after a badge login, then turns them off about one
 * second later. Invoke sends a blinking state and starts a timer; the timer's first tick disposes
 * it and sends the off state. Both updates go through INotifyToSystem.SetVoteLedStatus with the
 * same mask and three LED entries. The colour comes from the delegate's on-seat status given to
 * the constructor.
 */
using System;
using System.Threading;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using CodeProject.Data.Entity;
using NLog;
using ServerShared;
using ServerShared.MicStateSharedNs;
using ServerShared.VotePanelSharedNs;

namespace SolnoRia.Processor.Processors.LoginProcessor
{
    public class UnitBadgeLoginIndication
    {
        /// <summary>
        /// Passed unchanged with both the blinking update and the off update.
        /// </summary>
        private const int Mask = 4;
        private readonly SolnoRia.DelegateOnSeatStatus _status;
        private readonly INotifyToSystem _notifyToSystem;
        private readonly int _systemUnitId;

        /// <summary>
        /// Assigned by Invoke and disposed on its first tick, so the one-second periodic timer
        /// behaves as a single delayed call.
        /// </summary>
        private Timer _timer;
        public UnitBadgeLoginIndication(int systemUnitId, SolnoRia.DelegateOnSeatStatus status, INotifyToSystem notifyToSystem)
        {
            _systemUnitId = systemUnitId;
            _status = status;
            _notifyToSystem = notifyToSystem;
        }

        public void Invoke()
        {
            SetVoteLedBlinking();
            // Both the due time and the period are 1000 ms, so the off state follows the blinking
            // state after about one second.
            _timer = new Timer(Callback, null, 1000, 1000);
        }

        private void Callback(Object o)
        {
            _timer.Dispose();
            SetVoteLedOff();
        }

        private void SetVoteLedBlinking()
        {
            // DelegatePresent or DelegatePresentViaAuthorityBadge give red; every other status,
            // such as a delegate who is not present, gives green.
            var color = (_status == SolnoRia.DelegateOnSeatStatus.DelegatePresent
                || _status == SolnoRia.DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge
                ? LedColor.Red
                : LedColor.Green);

            const LedBlink swBlink = LedBlink.Blink;

            // Each of the three LED slots gets the same blink mode and colour.
            var state = new VoteLedStatus()
            {
                uid = _systemUnitId,
                LedsBlink = new System.Collections.Generic.List<LedBlink>() { swBlink, swBlink, swBlink },
                LedsColor = new System.Collections.Generic.List<LedColor>() { color, color, color }
            };
            _notifyToSystem.SetVoteLedStatus(Mask, state);
        }

        private void SetVoteLedOff()
        {
            // Uses the same colour rule as SetVoteLedBlinking, so only the blink mode differs
            // between the two updates.
            var color = (_status == SolnoRia.DelegateOnSeatStatus.DelegatePresent
               || _status == SolnoRia.DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge
               ? LedColor.Red
               : LedColor.Green);

            const LedBlink swBlink = LedBlink.Off;

            var state = new VoteLedStatus()
            {
                uid = _systemUnitId,
                LedsBlink = new System.Collections.Generic.List<LedBlink>() { swBlink, swBlink, swBlink },
                LedsColor = new System.Collections.Generic.List<LedColor>() { color, color, color }
            };
            _notifyToSystem.SetVoteLedStatus(Mask, state);
        }
    }
}
