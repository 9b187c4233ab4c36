/*
 * Thin ERS module named "messaging" whose only operation sends a Message by executing the
 * send_message command through the base class.
 */
using CoCon.Framework.Connection;
using CoCon.Framework.Legacy;
using CoCon.Interpretation.Data;
using Newtonsoft.Json;

namespace CoCon.Interpretation
{
    public class MessagingErsModule : ErsModule
    {
        private const string SEND_MESSAGE = "send_message";

        public MessagingErsModule(IErsClient client, ISettingsProvider settingsProvider) : base(client, settingsProvider)
        {
        }

        protected override string Name { get { return "messaging"; } }

        public void SendMessage(Message message)
        {
            Execute(SEND_MESSAGE, message);
        }
    }
}
