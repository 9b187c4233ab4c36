/*
 * Hosts a small WCF service over net.tcp on a free loopback port and checks two things against a
 * server that declares only IServerContract: the client-side ICoCoSService proxy, and the
 * LicenseValidationFilter built on that proxy. Server is a single stub instance with fixed
 * answers, so the tests can assert exact values. Each test opens the host before creating proxies
 * and aborts it in finally, so a failed assertion still releases the port. The filter test makes
 * one more call after the host is gone, to cover an unreachable server.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Web.Http.Controllers;
using CoCon.Framework.Licensing;
using SolnoRia;
using SolnoRia.ClientFramework.Service;
using Xunit;

namespace SolnoRia.ClientFramework.Service.Tests
{
    /// <summary>
    /// Two operations of the legacy server's contract as 048 declares it (contract name and namespace, default actions).
    /// </summary>
    [ServiceContract(Namespace = "http://wcf.dalvator-conference.com/CoCoS/v1/", Name = "ICoCoSService")]
    public interface IServerContract
    {
        /// <summary>
        /// WCF builds default actions from the contract Namespace, the contract Name and the
        /// operation name, so a proxy whose contract carries the same three values reaches these
        /// methods.
        /// </summary>
        [OperationContract]
        bool CommonLicenseModelState(string modelName);

        [OperationContract]
        ProcessorResult<int> GetCurrentVolume();
    }

    /// <summary>
    /// ServiceHost built from an object instance, as the tests do, needs
    /// InstanceContextMode.Single; otherwise opening the host fails.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Server : IServerContract
    {
        /// <summary>
        /// Only the exact string "Voting" counts as licensed; "Signage" or any other value, null
        /// included, gives false.
        /// </summary>
        public bool CommonLicenseModelState(string modelName) => modelName == "Voting";

        /// <summary>
        /// A fixed state, item and message, so the proxy test can compare each field after the
        /// round trip.
        /// </summary>
        public ProcessorResult<int> GetCurrentVolume() => new ProcessorResult<int>(SolnoRia.ProcessorState.Ok, 42, "volume");
    }

    public class CoCoSServiceProxyTests
    {
        /// <summary>
        /// Port 0 lets the operating system pick an unused port, and the listener is stopped at
        /// once so the service host can bind that port.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Security None with reliable sessions off (the false argument) must match the host's
        /// binding exactly, or the channel cannot talk to the endpoint.
        /// </summary>
        private static ICoCoSService Proxy(int port) =>
            new ChannelFactory<ICoCoSService>(new NetTcpBinding(SecurityMode.None, false), new EndpointAddress($"net.tcp://127.0.0.1:{port}/CoCoS")).CreateChannel();

        [Fact]
        public void The_proxy_calls_the_servers_contract()
        {
            var port = FreePort();
            var host = new ServiceHost(new Server());
            // The address path /CoCoS must equal the one Proxy builds.
            host.AddServiceEndpoint(typeof(IServerContract), new NetTcpBinding(SecurityMode.None, false), $"net.tcp://127.0.0.1:{port}/CoCoS");
            host.Open();
            try
            {
                var proxy = Proxy(port);
                // "Voting" must come back true and "Signage" false, so the answers really come
                // from Server and are not a default.
                Assert.True(proxy.CommonLicenseModelState("Voting"));
                Assert.False(proxy.CommonLicenseModelState("Signage"));
                var volume = proxy.GetCurrentVolume();
                Assert.Equal(SolnoRia.ProcessorState.Ok, volume.State);
                Assert.Equal(42, volume.Item);
                Assert.Equal("volume", volume.Message);
            }
            finally
            {
                // Abort drops the open sessions at once; the proxies' channels are never closed,
                // so Close could wait on them.
                host.Abort();
            }
        }

        [Fact]
        public void The_licence_filter_refuses_an_unlicensed_module_and_an_unreachable_server()
        {
            var port = FreePort();
            var host = new ServiceHost(new Server());
            host.AddServiceEndpoint(typeof(IServerContract), new NetTcpBinding(SecurityMode.None, false), $"net.tcp://127.0.0.1:{port}/CoCoS");
            host.Open();
            try
            {
                var licensed = new HttpActionContext();
                // Wait blocks until the filter has run; a null Response means the filter let the
                // request reach the action.
                new LicenseValidationFilter("Voting", Proxy(port)).OnActionExecutingAsync(licensed, CancellationToken.None).Wait();
                Assert.Null(licensed.Response);

                var unlicensed = new HttpActionContext();
                new LicenseValidationFilter("Signage", Proxy(port)).OnActionExecutingAsync(unlicensed, CancellationToken.None).Wait();
                // An unlicensed module is answered with 405 Method Not Allowed.
                Assert.Equal(HttpStatusCode.MethodNotAllowed, unlicensed.Response.StatusCode);
            }
            finally
            {
                host.Abort();
            }

            // With the server gone nothing passes: under .NET the call throws EndpointNotFoundException and the
            // filter answers 406; Mono's channel already throws as it connects, so the request fails before the action.
            var unreachable = new HttpActionContext();
            // Record.Exception catches the throw instead of failing, so the assertion below
            // accepts either platform's outcome.
            var failure = Record.Exception(() => new LicenseValidationFilter("Voting", Proxy(port)).OnActionExecutingAsync(unreachable, CancellationToken.None).Wait());
            Assert.True(failure != null || unreachable.Response.StatusCode == HttpStatusCode.NotAcceptable);
        }
    }
}
