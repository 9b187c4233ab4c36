/*
 * Contract for a client that connects and disconnects, sends requests either awaiting a typed
 * reply or without one, and reports connection changes and received payloads through events.
 */
using System;
using System.Threading.Tasks;

using Newtonsoft.Json;

namespace CoCon.Framework.Connection
{
    public interface IErsClient
    {
        bool IsConnected { get; }
        void Connect();
        void Disconnect();
        Task<T> SendRequest<T>(Request request, JsonSerializerSettings settings = null);
        void Execute(Request request, JsonSerializerSettings settings = null);

        event EventHandler Connected;
        event EventHandler<Payload> PayloadReceived;
        event EventHandler Disconnected;
    }
}
