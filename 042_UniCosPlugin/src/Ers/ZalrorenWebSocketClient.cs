using System;
using NLog;
using SuperSocket.ClientEngine;
using WebSocket4Net;

namespace UniCosPlugin.Ers
{
    public class ZalrorenWebSocketClient : IDisposable
    {
        private WebSocket _client;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public event EventHandler Connected;

        public event EventHandler Disconnected;

        public event EventHandler<string> MessageReceived;

        /// <summary>
        /// Only the Open state counts; a socket still connecting reads false here and true in
        /// IsConnecting.
        /// </summary>
        public bool IsConnected => _client != null && _client.State == WebSocketState.Open;

        public bool IsConnecting => _client != null && _client.State == WebSocketState.Connecting;

        public ZalrorenWebSocketClient(string ipAddress, int port)
        {
            _client = new WebSocket($"ws://{ipAddress}:{port}", "", WebSocketVersion.Rfc6455);
            _client.Opened += (sender, args) => Connected?.Invoke(this, EventArgs.Empty);
            _client.Closed += (sender, args) => Disconnected?.Invoke(this, EventArgs.Empty);
            _client.Error += WebSocketError;
            _client.MessageReceived += WebSocketClientMessageReceived;
        }

        public void Connect()
        {
            // Skipping when open or connecting keeps a second Connect call during a handshake from
            // calling Open again.
            if (IsConnected || IsConnecting)
            {
                return;
            }

            try
            {
                // The outcome arrives later through the Opened or Closed events; an exception
                // thrown here is only logged.
                _client.Open();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        public void Disconnect()
        {
            // A socket that is still connecting is left alone.
            if (IsConnected)
            {
                try
                {
                    _client.Close();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
        }

        public void SendData(string strData)
        {
            // Logged before the state check, so the trace also shows data that was not sent.
            Log(">", strData);
            if (IsConnected)
            {
                _client.Send(strData);
            }
            else
            {
                _logger.Error($"Send command failed: {strData}");
            }
        }

        public void SendData(byte[] bytes)
        {
            // Logs the array's type name, not its contents.
            Log(">", bytes.ToString());
            if (IsConnected)
            {
                _client.Send(bytes, 0, bytes.Length);
            }
            else
            {
                _logger.Error($"Send command failed: {bytes}");
            }
        }

        private void WebSocketClientMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            Log("<", e.Message);
            MessageReceived?.Invoke(this, e.Message);
        }

        private void WebSocketError(object sender, ErrorEventArgs e)
        {
            _logger.Error(e.Exception.Message);
        }

        /// <summary>
        /// Prefix "&gt;" marks outgoing and "&lt;" incoming text.
        /// </summary>
        public void Log(string prefix, string log)
        {
            _logger.Trace("- " + prefix + " " + log);
        }

        public void Dispose()
        {
            // Detaches handlers, closes and disposes the socket, then clears the reference so
            // IsConnected reads false afterwards.
            var client = _client;
            _client = null;
            if (client == null)
            {
                return;
            }

            client.Error -= WebSocketError;
            client.MessageReceived -= WebSocketClientMessageReceived;
            try
            {
                // Close is attempted only while open or connecting; Dispose runs in either case.
                if (client.State == WebSocketState.Open || client.State == WebSocketState.Connecting)
                {
                    client.Close();
                }

                client.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }
    }
}
