/*
 * Hosts an in-process event publisher over net.tcp and drives the client's ServiceHelper against
 * it: connect, log in, subscribe, and then a push from the server side must reach the hub. The
 * fake publisher only gets a callback channel once Subscribe has run, so the push can only be sent
 * after that call. Login answers with room 7, which the test reads back.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using Xunit;

/// <summary>
/// Shares an xUnit collection with the tests that set Service&lt;ICoCoSService&gt;'s channel
/// factory, so xUnit runs them one after another rather than in parallel.
/// </summary>
[Collection("ICoCoSService channel")]
public class ConnectionTests
{
    /// <summary>The legacy server's event publisher, as far as the client uses it.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class FakeEventPublisher : ICoCoSEventPublisherService
    {
        public ICoCoSEventPublisherServiceCallback Callback;

        public void KeepAlive(string clientId) { }

        public LoginResult Login(string clientId, string clientType, string clientName, string clientVersion) =>
            new LoginResult { State = LoginState.Ok, ClientId = clientId, ServerRoomId = 7 };

        /// <summary>
        /// OperationContext.Current exists only while a call is being served, so the client's
        /// callback channel is captured inside Subscribe and kept for the test to push through.
        /// </summary>
        public void Subscribe(string clientId) => Callback = OperationContext.Current.GetCallbackChannel<ICoCoSEventPublisherServiceCallback>();

        public void Unsubscribe(string clientId) { }
    }

    [Fact]
    public void The_client_logs_in_to_the_event_publisher_and_its_pushes_reach_the_hub()
    {
        var server = new FakeEventPublisher();
        using (var host = new ServiceHost(server, new Uri("net.tcp://127.0.0.1:8889/EventPublisher")))
        {
            // The second NetTcpBinding argument turns on reliable sessions; the endpoint carries
            // the duplex callback contract the push uses.
            host.AddServiceEndpoint(typeof(ICoCoSEventPublisherService), new NetTcpBinding(SecurityMode.None, true), "");
            host.Open();
            // The hub's view models hold WPF types (PresentationCore), which Mono does not have: the hub is made without them.
            var hub = (ClientViewModel)FormatterServices.GetUninitializedObject(typeof(ClientViewModel));
            var helper = new ServiceHelper(hub);

            Assert.Equal(ClientCoreResult.Result.Ok, helper.Connect(new EndpointAddress("net.tcp://127.0.0.1:8889/EventPublisher")).result);
            Assert.Equal(7, helper.ServiceClient.Login(helper.ClientId, "OperatorsTool", "test", ServiceHelper.SOLNORIA_SERVICE_VERSION).ServerRoomId);
            helper.ServiceClient.Subscribe(helper.ClientId);

            var pushed = new ManualResetEventSlim();
            hub.SystemConnectionChanged += connected => pushed.Set();
            server.Callback.SystemConnectionChanged(true, null);

            // The push is delivered on a WCF thread, so the test waits up to 5 s for the hub's
            // handler instead of checking at once.
            Assert.True(pushed.Wait(5000));
            Assert.True(hub.IsSystemConnected);
            helper.ServiceClient.Abort();
        }
    }
}
