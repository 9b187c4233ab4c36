/*
 * Tracks login state for seats whose units are one of two login-capable uniCOS types, reacting to
 * meeting start, meeting stop and unit login events from the event aggregator it subscribes to in
 * its constructor. Each handler first checks the EnableUnitLogin setting, and the meeting-wide
 * changes also require the meeting to use the UnitLoginRequired authentication mode. State is
 * written onto the Seat objects themselves and pushed to clients as per-seat badge updates
 * followed by a login-state list. GetAllSeatLoginState reads the state back from those same seats.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using Caliburn.Micro;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared;

namespace SolnoRia.Processor.Processors
{
    public class UnitLoginManagement : IHandle<EventMeetingStarted>, IHandle<EventMeetingStopped>, IHandle<EventUnitLogin>
    {
        private DataDealer _dealer;

        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Reads the setting on every access. An absent or empty value is written back as "False"
        /// and treated as disabled, and any value that bool.TryParse rejects also counts as
        /// disabled.
        /// </summary>
        public bool IsEnableUnitLogin
        {
            get
            {
                var enableSetting =
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("EnableUnitLogin");
                if (string.IsNullOrEmpty(enableSetting))
                {
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("EnableUnitLogin", false.ToString());
                    return false;
                }
                bool enable = false;
                if (bool.TryParse(enableSetting, out enable))
                {
                    return enable;
                }

                return false;
            }
        }

        private List<string> _loginUnitTypes;

        public ICollection<Seat> AllSeats
        {
            get { return _dealer.Data.Rooms.CurrentSeats; }
        }

        public UnitLoginManagement(DataDealer dealer)
        {
            _dealer = dealer;
            // Compared exactly against Unit.SystemUnitType with List.Contains, so spelling and
            // case must match.
            _loginUnitTypes = new List<string> { "uniCOS F/MM", "uniCOS F/MM 10\"" };
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        public void Handle(EventMeetingStarted meetingEvent)
        {
            // On meeting start every login-capable seat goes to UnitLogOut and its badge shows
            // UnitLogout.
            SetAllSeatLoginState(meetingEvent.MeetingStarted, UnitLoginState.UnitLogOut);
        }

        public void Handle(EventMeetingStopped meetingEvent)
        {
            // On meeting stop the seats go to LoginDisabled and their badges to NoBadgeInserted.
            SetAllSeatLoginState(meetingEvent.MeetingStopped, UnitLoginState.LoginDisabled);
        }

        private void SetAllSeatLoginState(Meeting meeting, UnitLoginState state)
        {
            try
            {
                if (!IsEnableUnitLogin)
                {
                    return;
                }
                // Returns silently when login is disabled, when the meeting is null, or when the
                // meeting is not in UnitLoginRequired mode.
                if ((meeting == null) || meeting.MeetingAuthenticationMod != (int)MeetingAuthenticationMods.UnitLoginRequired)
                {
                    return;
                }

                var seats = AllSeats.Where(x => x.Units.Any(unit => _loginUnitTypes.Contains(unit.SystemUnitType))).ToList();

                var seatLogins = new List<SeatLoginState>();

                // The empty check comes before any notification, so clients never receive an empty
                // login-state list.
                if (seats.Count == 0)
                {
                    return;
                }

                // Badge updates go out one seat at a time inside the loop, while the login states
                // are collected and sent as one list afterwards.
                foreach (var seat in seats)
                {
                    seat.SeatLoginState = state;
                    seatLogins.Add(new SeatLoginState(seat.Number.Value, state));
                    var badgeState = BadgeState.NoBadgeInserted;
                    if (state == UnitLoginState.UnitLogOut)
                    {
                        badgeState = BadgeState.UnitLogout;
                    }
                    _dealer.NotifyToClients.BadgeStateUpdated(new SeatBadgeState(seat.Number.Value, badgeState));
                }

                _dealer.NotifyToClients.SeatLoginStateUpdated(seatLogins);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Unlike the meeting handlers, this one checks neither the meeting's authentication mode
        /// nor the unit type. It takes the first seat holding a unit whose SystemUnitId matches the
        /// event and ignores unknown units.
        /// </summary>
        public void Handle(EventUnitLogin loginEvent)
        {
            try
            {
                if (!IsEnableUnitLogin)
                {
                    return;
                }

                var seat = AllSeats.FirstOrDefault(x => x.Units.Any(unit => unit.SystemUnitId == loginEvent.UnitId));

                if (seat == null)
                {
                    return;
                }

                seat.SeatLoginState = loginEvent.LoginState;

                var seatLogins = new List<SeatLoginState>() { new SeatLoginState(seat.Number.Value, loginEvent.LoginState) };
                // Every state except UnitLogOut turns the badge to NoBadgeInserted.
                var badgeState = loginEvent.LoginState == UnitLoginState.UnitLogOut ? BadgeState.UnitLogout : BadgeState.NoBadgeInserted;
                _dealer.NotifyToClients.BadgeStateUpdated(new SeatBadgeState(seat.Number.Value, badgeState));
                _dealer.NotifyToClients.SeatLoginStateUpdated(seatLogins);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        public ProcessorResult<List<SeatLoginState>> GetAllSeatLoginState()
        {
            // The result starts as ExecutionError with a null item and becomes Ok only after the
            // seats are read. Disabled login, a missing active meeting, a meeting outside
            // UnitLoginRequired mode and any exception therefore all report ExecutionError.
            var result = new ProcessorResult<List<SeatLoginState>>(ProcessorState.ExecutionError, null);
            try
            {
                if (!IsEnableUnitLogin)
                {
                    return result;
                }

                // Unlike the event handlers, this method looks up the meeting from ActiveMeetingId
                // instead of receiving it.
                var meeting = _dealer.Data.Meetings.GetBasicMeeting(_dealer.Data.ActiveMeetingId);
                if ((meeting == null) || meeting.MeetingAuthenticationMod != (int)MeetingAuthenticationMods.UnitLoginRequired)
                {
                    return result;
                }


                // The states come from the values the handlers stored on each Seat; seats never
                // touched by a handler report whatever state they already held.
                var seats = AllSeats.Where(x => x.Units.Any(unit => _loginUnitTypes.Contains(unit.SystemUnitType))).Select(x => new SeatLoginState(x.Number.Value, x.SeatLoginState)).ToList();
                result.Item = seats;
                result.State = ProcessorState.Ok;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
            return result;
        }
    }
}
