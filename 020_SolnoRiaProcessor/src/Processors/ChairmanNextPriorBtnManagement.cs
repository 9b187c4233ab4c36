/*
 * Forwards next and prior button LED status requests for a chairman unit to the system notifier,
 * turning any exception into a logged false result.
 */
using NLog;

namespace SolnoRia.Processor.Processors
{
    public class ChairmanNextPriorBtnManagement
    {
        private DataDealer Dealer;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public ChairmanNextPriorBtnManagement(DataDealer dealer)
        {
            Dealer = dealer;
        }

        /// <summary>
        /// The status string is passed through unchanged, and true only means that the notifier
        /// call returned without throwing.
        /// </summary>
        public bool SetNextButtonLedStatus(int chairmanUnitId, string status)
        {
            try
            {
                Dealer.NotifyToSystem.SetNextButtonLedStatus(chairmanUnitId, status);
                return true;
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        public bool SetPriorButtonLedStatus(int chairmanUnitId, string status)
        {
            try
            {
                Dealer.NotifyToSystem.SetPriorButtonLedStatus(chairmanUnitId, status);
                return true;
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }
    }
}
