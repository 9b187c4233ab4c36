/*
 * A WCF service behavior that installs an error handler on every channel dispatcher of the host.
 * Errors are logged unless the message begins with one of four fixed texts, in English or Dutch,
 * about undeliverable messages. Every error is reported as handled. Any exception that isn't
 * already a FaultException reaches the client only as one generic fault.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using NLog;

namespace CoCon.Framework.WCF
{
    public class ErrorHandler : IErrorHandler, IServiceBehavior
    {
        private readonly string UDP_ERROR_MESSAGE1_IN_ENGLISH = "The supplied message cannot be sent because the destination is unknown.";
        private readonly string UDP_ERROR_MESSAGE2_IN_ENGLISH = "The message with To '' cannot be processed at the receiver";
        private readonly string UDP_ERROR_MESSAGE1_IN_DUTCH = "Het opgegeven bericht kan niet worden verzonden omdat de bestemming onbekend is.";
        private readonly string UDP_ERROR_MESSAGE2_IN_DUTCH = "Het bericht met Aan  kan niet worden verwerkt door de ontvanger";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // One new handler instance is shared by all channel dispatchers of this host.
            IErrorHandler handler = new ErrorHandler();
            foreach (var chDispBase in serviceHostBase.ChannelDispatchers)
            {
                var chDisp = chDispBase as ChannelDispatcher;
                if (chDisp != null)
                {
                    chDisp.ErrorHandlers.Add(handler);
                }
            }
        }

        public bool HandleError(Exception error)
        {
            // This is a prefix test on the message text, so only these exact wordings are
            // suppressed; the same error in another language is logged.
            if (!error.Message.StartsWith(UDP_ERROR_MESSAGE1_IN_ENGLISH) &&
                !error.Message.StartsWith(UDP_ERROR_MESSAGE2_IN_ENGLISH) &&
                !error.Message.StartsWith(UDP_ERROR_MESSAGE1_IN_DUTCH) &&
                !error.Message.StartsWith(UDP_ERROR_MESSAGE2_IN_DUTCH))
            {
                Logger.Error(error);
            }

            // Returning true tells WCF that the error was handled, so the session and instance
            // context are not aborted.
            return true;
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // A FaultException keeps the fault WCF built for it. Any other exception's details
            // stay on the server, and the client gets only this text.
            if (!(error is FaultException))
            {
                // Create a new generic fault exception with some default information on it.
                FaultException fe = new FaultException("Server error encountered. All details have been logged.");

                // Create the MessageFault to replace the provided fault.
                MessageFault mf = fe.CreateMessageFault();
                fault = Message.CreateMessage(version, mf, fe.Action);
            }
        }
    }
}
