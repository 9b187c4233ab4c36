/*
 * Relays messages and popup-close requests to the operator client application through the client
 * notifier, logging failures instead of throwing.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared;
using NLog;
using System;
using System.Linq;
using System.Windows;

namespace SolnoRia.Processor.Processors
{
    public class ControlRoomManagement
    {
        private DataDealer _DataDealer;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public ControlRoomManagement(DataDealer dealer)
        {
            _DataDealer = dealer;
        }

        public bool SendMsgToOperator(string msg)
        {
            try
            {
                // The operator counts as online when any client connection reports the ClientType
                // "OperatorsTool". With none, the message is dropped and false comes back, so the
                // result tells the caller whether it went out.
                bool isOnline = _DataDealer.ClientConnections.Any(x => x.ClientType.Equals("OperatorsTool"));

                if (isOnline)
                {
                    _DataDealer.NotifyToClients.MsgToOperatorSent(msg);
                }

                return isOnline;
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"SendMsgToOperator: Error while sending message to Operator App, Message Content{msg}");
                return false;
            }
        }

        /// <summary>
        /// Sends the close notice without checking whether an operator client is connected; errors
        /// are only logged.
        /// </summary>
        public void CloseOperatorPopup()
        {
            try
            {
                _DataDealer.NotifyToClients.OperatorPopupClosed();
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"SendMsgToOperator: Error while closing Operator popup window");
            }
        }
    }
}
