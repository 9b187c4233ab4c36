/*
 * Keeps its own copies of the meeting, delegate, group, agenda-item and vote timers, taken from
 * the dealer's TimerManager and VotingManager, and pushes them together to
 * NotifyToSystem.NotifyTimersChangedToCd. Each Update method replaces one copy and then calls
 * UpdateTimer. UpdateTimer turns on a 500 ms repeating resend while any timer is still counting
 * and turns it off once none is. Turning the resend on or off also sends the state at once, so the
 * first and last states go out without waiting for a tick. StopAllTimers clears every copy except
 * the meeting timer and sends the result.
 */
using SolnoRia;
using SolnoRia.DataAccess;
using NLog;
using ServerShared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace SolnoRia.Processor.Meetings.Timers
{
    public class TimerToCdManagement
    {
        DataDealer _dealer;

        CoConTimer _meetingTimer;

        List<CoConGroupTimer> _groupTimers = new List<CoConGroupTimer>();

        List<CoConTimer> _delegateTimers = new List<CoConTimer>();

        List<CoConTimer> _agendaItemTimers = new List<CoConTimer>();

        CoConTimer _voteTimer;

        Timer _timer;

        public TimerToCdManagement(DataDealer dealer)
        {
            _dealer = dealer;
            _timer = new Timer();
            // Resends happen every 500 ms; AutoReset defaults to true, so Elapsed keeps firing
            // until Enabled is set to false.
            _timer.Interval = TimeSpan.FromMilliseconds(500).TotalMilliseconds;
            _timer.Elapsed += _timer_Elapsed;
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread and sends whatever lists are held at that
            // moment.
            _dealer.NotifyToSystem.NotifyTimersChangedToCd(_meetingTimer, _delegateTimers, _groupTimers, _agendaItemTimers,  CreateVoteTimer());
        }

        /// <summary>
        /// The notifier takes a list for each timer kind, so the single vote timer goes in a
        /// one-element list, or an empty list when there is none.
        /// </summary>
        private List<CoConTimer> CreateVoteTimer()
        {
            if (_voteTimer == null)
            {
                return new List<CoConTimer>();
            }
            return new List<CoConTimer>() { _voteTimer };
        }

        public void UpdateMeetingTimer()
        {
            _meetingTimer = _dealer.TimerManager.MeetingSpeechTimer;
            UpdateTimer();
        }

        public void UpdateDelegateTimers()
        {
            _delegateTimers = _dealer.TimerManager.TimersForDelegates.Values.ToList();
            UpdateTimer();
        }

        public void UpdateGroupTimers()
        {
            _groupTimers = _dealer.TimerManager.TimersForGroups.Values.ToList();
            UpdateTimer();
        }

        public void UpdateAgendaItemTimers()
        {
            // The agenda has one timer, so it goes in a one-element list; if AgendaTimer is null,
            // the list holds a null entry, which AnyTimerRunning skips.
            _agendaItemTimers = new List<CoConTimer>() { _dealer.TimerManager.AgendaTimer };
            UpdateTimer();
        }

        public void UpdateVoteTimer() 
        {
            _voteTimer = _dealer.VotingManager.VotingTimer;
            UpdateTimer();
        }

        /// <summary>
        /// Acts only on a change of state. If something is counting and resending is off, it sends
        /// once and then enables. If nothing is counting and resending is on, it disables and then
        /// sends the final state. Otherwise it sends nothing.
        /// </summary>
        public void UpdateTimer()
        {
            if (AnyTimerRunning())
            {
                if (!_timer.Enabled)
                {
                    SendTimers();
                    _timer.Enabled = true;
                }
            }
            else
            {
                if (_timer.Enabled)
                {
                    // Disabling first means SendTimers skips its restart block, so this final send
                    // is not followed by more ticks.
                    _timer.Enabled = false;
                    SendTimers();
                }
            }
        }

        private bool IsMeetingTimerRunning
        {
            get
            {
                // The meeting timer counts only if current speech-time settings exist and are
                // enabled, and the timer exists and is not paused.
                return _dealer.TimerManager.CurrentMeetingSpeechTimeSettings != null && (_dealer.TimerManager.CurrentMeetingSpeechTimeSettings).IsEnabled && _meetingTimer != null && !_meetingTimer.IsPaused;
            }
        }

        private bool IsVoteTimerRunning
        {
            get
            {
                return _voteTimer != null && !_voteTimer.IsPaused;
            }
        }

        public void StopAllTimers()
        {
            _timer.Enabled = false;
            _groupTimers = new List<CoConGroupTimer>();
            _delegateTimers = new List<CoConTimer>();
            _agendaItemTimers = new List<CoConTimer>();
            // _meetingTimer is kept, so the meeting timer is still sent below.
            _voteTimer = null;

            SendTimers();
        }

        public void ResetTimer()
        {
            SendTimers();
        }

        private static NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns true if any unpaused timer has time left or is negative. For example, SpeechTime
        /// 60 with SpeechTimeUsed 60 and IsNegative false does not count. With no active meeting
        /// (id 0), it returns false. An exception is logged and treated as false, which stops the
        /// resend.
        /// </summary>
        private bool AnyTimerRunning()
        {
            try
            {
                if (_dealer.Data.ActiveMeetingId == 0)
                {
                    return false;
                }

                if (IsMeetingTimerRunning)
                {
                    // IsNegative keeps a timer counting after its time has run out.
                    if (_meetingTimer.SpeechTime > _meetingTimer.SpeechTimeUsed || _meetingTimer.IsNegative)
                    {
                        return true;
                    }
                }

                foreach (CoConTimer delegateTimer in _delegateTimers)
                {
                    if (delegateTimer != null && !delegateTimer.IsPaused)
                    {
                        if (delegateTimer.SpeechTime > delegateTimer.SpeechTimeUsed || delegateTimer.IsNegative)
                        {
                            return true;
                        }
                    }
                }

                foreach (CoConGroupTimer groupTimer in _groupTimers)
                {
                    if (groupTimer != null && !groupTimer.IsPaused)
                    {
                        if (groupTimer.SpeechTime > groupTimer.SpeechTimeUsed || groupTimer.IsNegative)
                        {
                            return true;
                        }
                    }
                }

                foreach (CoConTimer agendaItemTimer in _agendaItemTimers)
                {
                    if (agendaItemTimer != null && !agendaItemTimer.IsPaused)
                    {
                        if (agendaItemTimer.SpeechTime > agendaItemTimer.SpeechTimeUsed || agendaItemTimer.IsNegative)
                        {
                            return true;
                        }
                    }
                }

                if (IsVoteTimerRunning)
                {
                    if (_voteTimer.SpeechTime > _voteTimer.SpeechTimeUsed || _voteTimer.IsNegative)
                    {
                        return true;
                    }
                }

            }
            catch (Exception exc)
            {
                _logger.Error(exc);
            }
            return false;
        }

        /// <summary>
        /// Stop then Start restarts the 500 ms interval, so the next tick comes a full interval
        /// after this send.
        /// </summary>
        public void SendTimers()
        {
            _dealer.NotifyToSystem.NotifyTimersChangedToCd(_meetingTimer, _delegateTimers, _groupTimers, _agendaItemTimers, CreateVoteTimer());
            if (_timer.Enabled)
            {
                _timer.Stop();
                _timer.Start();
            }
        }
    }
}
