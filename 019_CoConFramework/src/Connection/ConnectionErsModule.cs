/*
 * Keeps a server connection over an IErsClient. When the socket opens, it fetches the server's API
 * versions and subscribes to those modules, and only then sets IsConnected and raises Connected. A
 * failed handshake closes the client. The close handler reopens the client after one second while
 * _shouldReconnect is set, so retries go on until Disconnect clears that flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CoCon.Framework.Connection.Data;
using CoCon.Framework.Legacy;


namespace CoCon.Framework.Connection
{
    public class ConnectionErsModule : ErsModule
    {
        private const string API_VERSIONS = "api_versions";
        private const string SUBSCRIBE_MODULES = "subscribe_modules";
        private const string LIFECHECK = "lfc";
        private const string LIFECHECK_OK = "lfcok";
        private const string CLIENT_CONNECT = "client_connect";

        private const string CLIENT_ID = "cocon";

        /// <summary>
        /// Only Connect and Disconnect change this flag, and it alone decides whether a closed
        /// socket is reopened.
        /// </summary>
        private bool _shouldReconnect;

        protected override string Name { get { return "connection"; } }

        public event EventHandler Connected;
        public event EventHandler Disconnected;

        public bool IsConnected { get; private set; }

        public System.Threading.ManualResetEvent _waitForConnection = new System.Threading.ManualResetEvent(false);


        public ConnectionErsModule(IErsClient client, ISettingsProvider settingsProvider) : base(client, settingsProvider)        
        {        
            client.Connected += ClientOnConnected;
            client.Disconnected += ClientOnDisconnected;
        }

        /// <summary>
        /// The subscription needs the versions just fetched, so the two calls stay in this order.
        /// Any exception, such as a request timeout, leads to Reconnect and so to the retry loop.
        /// </summary>
        private async void ClientOnConnected(object sender, EventArgs eventArgs)
        {
            try
            {
                var result = await GetApiVersions();
                await SubscribeModules(result);

                _waitForConnection.Set();

                IsConnected = true;
                Connected?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception )
            {
                Reconnect();
            }            
        }

        private void ClientOnDisconnected(object sender, EventArgs eventArgs)
        {
            IsConnected = false;
            Disconnected?.Invoke(this, EventArgs.Empty);

            if (_shouldReconnect)
            {
                System.Threading.Thread.Sleep(1000);
                Client.Connect();
            }
        }

        public void Connect()
        {
            _shouldReconnect = true;

            Task.Run(() =>
            {
                Client.Connect();
            });

            // Returns after the handshake or after 1000 ms, whichever comes first, without telling
            // the caller which. The reset makes the next Connect wait again.
            _waitForConnection.WaitOne(1000);
            _waitForConnection.Reset();
        }

        public void Reconnect()
        {
            // Leaves _shouldReconnect unchanged, so the close leads to a reopen only if Connect
            // was called and Disconnect was not.
            Client.Disconnect();
        }

        public void Disconnect()
        {
            _shouldReconnect = false;
            Client.Disconnect();
        }

        public async Task LifeCheck()
        {
            await Request<string>(LIFECHECK, LIFECHECK_OK);
        }

        public async Task<List<ApiModuleInfo>> GetApiVersions()
        { 
            return await Get<List<ApiModuleInfo>>(API_VERSIONS);
        }

        private async Task<string> SubscribeModules(List<ApiModuleInfo> versions)
        {
            var subscription = new SubscriptionInfo { Client_Id = CLIENT_ID, Modules = versions };
            return await Request<string>(SUBSCRIBE_MODULES, CLIENT_CONNECT, subscription);
        }
    }
}
