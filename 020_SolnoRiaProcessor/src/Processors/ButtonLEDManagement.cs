/*
 * Keeps a per-seat table of which vote buttons are enabled, and switches whole vote panels on or
 * off through the system notifier so that they follow that table. GenerateNewEnableButtonsArray
 * must run first. It picks the seats that have a unit whose capability string contains 'V', orders
 * them by number, and maps each seat number to a row of the button and panel arrays. A
 * SystemDisconnected message rebuilds this table. SetButtonsEnabled writes button flags and then
 * reconciles the panel state, while SetLed drives LEDs directly; both refuse to act while a voting
 * session is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using NLog;
using Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared;

namespace SolnoRia.Processor.Processors
{
    public class ButtonLEDManagement : IHandle<SystemDisconnected>
    {
        public class SeatService
        {
            public int panelNr;
            public int buttonNr;

            public SeatService()
            {
            }
        }

        private static readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        public DataDealer Dealer { get; private set; }
        public List<SeatService> ButtonsEnabled = new List<SeatService>();
        public Dictionary<int, int> LedsEnabled = new Dictionary<int, int>();
        /// <summary>
        /// Sentinel seat number meaning every seat. SetLed also compares ledNr with it, and when
        /// all seats are targeted the value goes to the system unchanged as the panel number.
        /// </summary>
        public readonly int ALLSEATS = 9999;
        public readonly int AllBUTTONS = 9999;

        public bool IsServiceForAllUnits;
        public int? ButtonNrEnabled;

        public bool IsServiceForAllUnits2;
        public int? LedNrEnabled;

        private const int MAX_BUTTON_COUNT = 5;
        private int seatCount;
        /// <summary>
        /// Rows follow the indexes in seatNrIndexs, and columns hold buttons 1 to MAX_BUTTON_COUNT
        /// at positions 0 to 4.
        /// </summary>
        private bool[,] buttonsArrayEnabled;
        /// <summary>
        /// Per row, whether the last panel command sent was On; UpdateStateOfSeatPanel compares
        /// against it so that it does not send repeat commands.
        /// </summary>
        private bool[] panelArrayEnabled;
        /// <summary>
        /// Maps a seat number to its row in both arrays; it stays null until
        /// GenerateNewEnableButtonsArray runs.
        /// </summary>
        private Dictionary<int, int> seatNrIndexs;

        public ButtonLEDManagement(DataDealer dealer)
        {
            Dealer = dealer;
        }

        public void GenerateNewEnableButtonsArray()
        {
            seatNrIndexs = new Dictionary<int, int>();

            var allSeats = Dealer.Data.Rooms.CurrentSeats.Where(x =>
                    x.Units.Any(y => y.UnitCapabilitiesInfo.Contains('V')))
                .OrderBy(o => o.Number).ToList();

            seatCount = allSeats.Count;

            // With no matching seats the old arrays are left as they were, but the fresh empty
            // seatNrIndexs makes every lookup miss, and seatCount 0 keeps every loop from running.
            if (seatCount != 0)
            {
                int buttonNrCount = MAX_BUTTON_COUNT;

                buttonsArrayEnabled = new bool[seatCount, buttonNrCount];
                panelArrayEnabled = new bool[seatCount];

                for (int i = 0; i < seatCount; i++)
                {
                    // Dictionary.Add throws ArgumentException if two selected seats share a
                    // number.
                    seatNrIndexs.Add(allSeats[i].Number.Value, i);
                }
            }

        }

        /// <summary>
        /// When matching seats exist, the rebuild allocates fresh arrays, so every button and panel
        /// flag starts again as false after a disconnect.
        /// </summary>
        public void Handle(SystemDisconnected message)
        {
            ResetEnableButtonsArray();
        }

        private void ResetEnableButtonsArray()
        {
            GenerateNewEnableButtonsArray();
        }


        /// <summary>
        /// Maps a seat to the SystemUnitId of the unit the vote cache returns for it. Null means no
        /// unit was found; exceptions are logged and also give null.
        /// </summary>
        private int? GetPanelNr(int seatNr)
        {
            try
            {
                var unit = Dealer.Data.Rooms.CacheFindVoteBySeatNr(seatNr);
                return unit?.SystemUnitId;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                return null;
            }
        }


        public bool SetLed(int seatNr, int ledNr, VoteLedState state)
        {
            try
            {
                if (Dealer.VotingManager.IsInVotingSession())
                {
                    _logger.Warn("Voting was ongoing, can not start the service request");
                    return false;
                }

                int? panelNr = null;

                // ALLSEATS skips the lookup and reaches the system as panel 9999.
                panelNr = seatNr == ALLSEATS ? ALLSEATS : GetPanelNr(seatNr);

                if (panelNr.HasValue)
                {
                    VoteButtonLedOption button = VoteButtonLedOption.None;

                    // ledNr 1 to 5 becomes a single bit, so ledNr 3 gives 2^2 = 4. Any other value
                    // except 9999 leaves None, and the command is still sent with it.
                    if (ledNr == ALLSEATS)
                    {
                        button = VoteButtonLedOption.All;
                    }
                    else if (ledNr > 0 && ledNr <= MAX_BUTTON_COUNT)
                    {
                        button = (VoteButtonLedOption)(int)Math.Pow(2, ledNr - 1);
                    }

                    Dealer.NotifyToSystem.ControlVoteLed(panelNr.Value, button, state);
                    return true;
                }
                else
                {
                    _logger.Warn("Can not find the panel from the Seat's number");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }

            return false;
        }

        private int GetSeatNrIndex(int seatNr)
        {
            // -1 covers both a table that has not been built yet and an unknown seat; every caller
            // treats it as "skip".
            if (seatNrIndexs == null || !seatNrIndexs.ContainsKey(seatNr))
            {
                return -1;
            }

            return seatNrIndexs[seatNr];
        }

        public bool SetButtonsEnabled(int seatNr, int buttonNr, VoteButtonState enabled)
        {
            try
            {
                if (Dealer.VotingManager.IsInVotingSession())
                {
                    _logger.Warn("Voting was ongoing, can not start the service request");
                    return false;
                }
                // Order matters, because UpdateSeatArray derives the panel state from the button
                // flags just written. Unknown seats are skipped yet still return true. A buttonNr
                // outside 1..5 other than 9999 throws IndexOutOfRangeException, which is logged
                // and gives false.
                UpdateButtonsArray(seatNr, buttonNr, enabled);
                UpdateSeatArray(seatNr, enabled);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }

            return false;
        }

        private void UpdateButtonsArray(int seatNr, int buttonNr, VoteButtonState enabled)
        {
            if (seatNr == ALLSEATS)
            {
                // Takes the first seatCount keys of seatNrIndexs by position and sends each
                // through the single-seat path.
                for (int i = 0; i < seatCount; i++)
                {
                    //update all the seatNrs
                    int seatNrInner = seatNrIndexs.ElementAt(i).Key;
                    UpdateButtonsOfSeat(seatNrInner, buttonNr, enabled);
                }
            }
            else
            {
                UpdateButtonsOfSeat(seatNr, buttonNr, enabled);
            }
        }

        private void UpdateButtonsOfSeat(int seatNr, int buttonNr, VoteButtonState enabled)
        {
            int seatNrIndex = GetSeatNrIndex(seatNr);
            if (seatNrIndex < 0 || buttonsArrayEnabled == null)
            {
                return;
            }

            if (buttonNr == AllBUTTONS)
            {
                for (int i = 0; i < MAX_BUTTON_COUNT; i++)
                {
                    buttonsArrayEnabled[seatNrIndex, i] = enabled == VoteButtonState.On;
                }
            }
            else
            {
                //-1 because the buttonNr is not starting from the 0 index
                buttonsArrayEnabled[seatNrIndex, buttonNr - 1] = enabled == VoteButtonState.On;
            }
        }

        private void UpdateSeatArray(int seatNr, VoteButtonState enabled)
        {
            if (seatNr == ALLSEATS)
            {
                for (int i = 0; i < seatCount; i++)
                {
                    //update all the seatNrs
                    int seatNrInner = seatNrIndexs.ElementAt(i).Key;
                    UpdateStateOfSeatPanel(seatNrInner, enabled);
                }
            }
            else
            {
                UpdateStateOfSeatPanel(seatNr, enabled);
            }

        }

        private void UpdateStateOfSeatPanel(int seatNr, VoteButtonState enabled)
        {
            int seatNrIndex = GetSeatNrIndex(seatNr);
            if (seatNrIndex < 0 || panelArrayEnabled == null)
            {
                return;
            }

            var panelNr = GetPanelNr(seatNr);

            if (!panelNr.HasValue)
            {
                return;
            }

            //try to enable
            bool enabledState = (enabled == VoteButtonState.On);

            // A request that matches the recorded panel state sends nothing.
            if (panelArrayEnabled[seatNrIndex] == enabledState)
            {
                return;
            }

            //try to align the state
            enabledState = false;
            for (int i = 0; i < MAX_BUTTON_COUNT; i++)
            {
                enabledState = (enabledState || buttonsArrayEnabled[seatNrIndex, i]);

                if (enabledState)
                {
                    break;
                }
            }
            //end of align

            if (panelArrayEnabled[seatNrIndex] == enabledState)
            {
                return;
            }

            // On is sent with option All and Off with None; the flag changes only after the
            // notifier call returns.
            if (enabledState)
            {
                Dealer.NotifyToSystem.ControlVoteButton(panelNr.Value, VoteButtonState.On,
                    VoteButtonLedOption.All);
                panelArrayEnabled[seatNrIndex] = true;
            }
            else
            {
                Dealer.NotifyToSystem.ControlVoteButton(panelNr.Value, VoteButtonState.Off,
                    VoteButtonLedOption.None);
                panelArrayEnabled[seatNrIndex] = false;
            }
        }


        /// <summary>
        /// Resends On with All to every panel recorded as enabled and leaves the flags unchanged.
        /// Seats with no unit are skipped, and an exception stops the remaining seats.
        /// </summary>
        public void TryToEnableVoteButtons()
        {
            try
            {
                for (int i = 0; i < seatCount; i++)
                {
                    if (panelArrayEnabled[i])
                    {
                        //get the seatNr
                        int seatNrInner = seatNrIndexs.ElementAt(i).Key;
                        var panelNr = GetPanelNr(seatNrInner);

                        if (panelNr == null)
                        {
                            continue;
                        }

                        Dealer.NotifyToSystem.ControlVoteButton(panelNr.Value, VoteButtonState.On,
                            VoteButtonLedOption.All);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }
    }
}
