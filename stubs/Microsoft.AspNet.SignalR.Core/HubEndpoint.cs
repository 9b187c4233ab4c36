// Stand-in for Microsoft.AspNet.SignalR.Core: the SignalR 2 endpoint (negotiate, long-polling connect/poll,
// start, ping, abort, send, hubs script). The product declares no hub, so connections receive no messages and
// hub calls are answered with an error; replies are written with the resolver's JsonSerializer.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.Owin;
using Newtonsoft.Json;

namespace Microsoft.AspNet.SignalR.Infrastructure
{
    /// <summary>A client connection made by negotiate and ended by abort.</summary>
    public class Connection
    {
        public Connection()
        {
            ConnectionId = Guid.NewGuid().ToString("d");
            ConnectionToken = Guid.NewGuid().ToString("N") + ":" + ConnectionId;
        }

        public string ConnectionId { get; }
        public string ConnectionToken { get; }
        public long MessageId { get; set; }
    }

    public class NegotiationResponse
    {
        public string Url { get; set; }
        public string ConnectionToken { get; set; }
        public string ConnectionId { get; set; }
        public double KeepAliveTimeout { get; set; } = 20;
        public double DisconnectTimeout { get; set; } = 30;
        public double ConnectionTimeout { get; set; } = 110;
        /// <summary>
        /// This stays false, so clients never try WebSockets; this stub serves long polling only,
        /// where SignalR also offers WebSockets, server-sent events and forever frame.
        /// </summary>
        public bool TryWebSockets { get; set; }
        public string ProtocolVersion { get; set; } = "1.5";
        public double TransportConnectTimeout { get; set; } = 5;
        public double LongPollDelay { get; set; }
    }

    public class PersistentResponse
    {
        public string C { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? S { get; set; }
        public object[] M { get; set; } = new object[0];
    }

    public class HubEndpoint : OwinMiddleware
    {
        private static readonly TimeSpan PollTimeout = TimeSpan.FromSeconds(110);

        private readonly HubConfiguration _configuration;
        private readonly ConcurrentDictionary<string, Connection> _connections = new ConcurrentDictionary<string, Connection>();

        public HubEndpoint(OwinMiddleware next, HubConfiguration configuration) : base(next)
        {
            _configuration = configuration;
        }

        public override async Task Invoke(IOwinContext context)
        {
            var request = context.Request;
            var query = request.QueryString.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2))
                .GroupBy(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "")
                .ToDictionary(g => g.Key, g => g.First());
            var command = request.Path.Trim('/');

            if (command == "hubs" || command == "js")
            {
                if (!_configuration.EnableJavaScriptProxies) { context.Response.StatusCode = 404; return; }
                context.Response.ContentType = "application/javascript; charset=UTF-8";
                // The script defines no hub proxies, where SignalR writes one proxy for each hub,
                // with its methods.
                await context.Response.WriteAsync("(function ($, window) {\n  $.hubConnection.prototype.createHubProxies = function () { return {}; };\n"
                    + $"  $.signalR.hub = $.hubConnection(\"{request.PathBase}\", {{ useDefaultPath: false }});\n}}(window.jQuery, window));\n");
                return;
            }
            if (command == "negotiate")
            {
                var connection = new Connection();
                _connections[connection.ConnectionToken] = connection;
                await WriteJson(context, new NegotiationResponse { Url = request.PathBase, ConnectionId = connection.ConnectionId, ConnectionToken = connection.ConnectionToken });
                return;
            }
            if (command == "ping")
            {
                await WriteJson(context, new { Response = "pong" });
                return;
            }

            query.TryGetValue("connectionToken", out var token);
            // Tokens are looked up in this in-memory table, while SignalR unprotects the token and
            // checks that it carries the connection id.
            if (token == null || !_connections.TryGetValue(token, out var current))
            {
                await WriteError(context, "The connection id is in the incorrect format.");
                return;
            }
            query.TryGetValue("transport", out var transport);
            switch (command)
            {
                case "connect":
                case "reconnect":
                case "poll":
                    if (transport != "longPolling")
                    {
                        await WriteError(context, "Protocol error: Unknown transport.");
                        return;
                    }
                    if (command == "poll")
                        await Task.Delay(PollTimeout);
                    await WriteJson(context, new PersistentResponse { C = "d-" + current.MessageId, S = command == "connect" ? 1 : (int?)null });
                    return;
                case "start":
                    await WriteJson(context, new { Response = "started" });
                    return;
                case "abort":
                    // This only forgets the token, while SignalR also raises the disconnect event
                    // for the connection.
                    _connections.TryRemove(token, out _);
                    return;
                case "send":
                    string body;
                    using (var reader = new StreamReader(request.Body, Encoding.UTF8))
                        body = await reader.ReadToEndAsync();
                    var data = body.Split('&').Select(p => p.Split(new[] { '=' }, 2)).FirstOrDefault(p => p[0] == "data");
                    var invocation = data == null ? null : JsonConvert.DeserializeObject<HubInvocation>(Uri.UnescapeDataString(data[1].Replace('+', ' ')));
                    await WriteJson(context, new { I = invocation?.I, E = $"'{invocation?.H}' Hub could not be resolved." });
                    return;
                default:
                    await WriteError(context, "Protocol error: Unknown transport.");
                    return;
            }
        }

        private class HubInvocation
        {
            public string H { get; set; }
            public string I { get; set; }
        }

        private Task WriteJson(IOwinContext context, object value)
        {
            var serializer = _configuration.Resolver.Resolve<JsonSerializer>() ?? JsonSerializer.CreateDefault();
            var text = new StringWriter();
            serializer.Serialize(text, value);
            context.Response.ContentType = "application/json; charset=UTF-8";
            return context.Response.WriteAsync(text.ToString());
        }

        private static Task WriteError(IOwinContext context, string message)
        {
            context.Response.StatusCode = 400;
            return context.Response.WriteAsync(message);
        }
    }
}

namespace Owin
{
    public static class OwinExtensions
    {
        public static IAppBuilder MapSignalR(this IAppBuilder builder) => builder.MapSignalR("/signalr", new HubConfiguration());

        public static IAppBuilder MapSignalR(this IAppBuilder builder, string path, HubConfiguration configuration) =>
            builder.Map(path, map => map.RunSignalR(configuration));

        public static void RunSignalR(this IAppBuilder builder, HubConfiguration configuration) =>
            builder.Use(typeof(HubEndpoint), configuration);
    }
}
