// Test helper linked into the client application tests: the room service's own service objects hosted on net.tcp as
// the room service hosts them, and the client's proxies to them made as 013's AppBootstrapper makes them.
// Mono's WCF serializes a Task-returning operation's Task itself (an empty answer); the operations are therefore
// described and invoked with their results, which is what .NET's WCF does for them.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using WcfClientProxyGenerator;

namespace CoCon.Tests
{
    internal sealed class WcfHosts : IDisposable
    {
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public T Host<TContract, T>(object service) where T : class
        {
            // A free port a host: Mono opens one endpoint per TCP port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = $"net.tcp://127.0.0.1:{port}/{typeof(TContract).Name.Substring(1)}";
            var host = new ServiceHost(service);
            var behavior = host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            behavior.InstanceContextMode = InstanceContextMode.Single;
            behavior.UseSynchronizationContext = false;
            var endpoint = host.AddServiceEndpoint(typeof(TContract), Binding(), address);
            foreach (var operation in endpoint.Contract.Operations)
                operation.Behaviors.Add(new TaskResult());
            host.Open();
            _hosts.Add(host);
            return WcfClientProxy.Create<T>(c => c.SetEndpoint(Binding(), new EndpointAddress(address)));
        }

        private static Binding Binding() => new NetTcpBinding(SecurityMode.None, true) { MaxReceivedMessageSize = int.MaxValue };

        public void Dispose() => _hosts.ForEach(h => h.Abort());

        private class TaskResult : IOperationBehavior, IOperationInvoker
        {
            private IOperationInvoker _invoker;

            public void AddBindingParameters(OperationDescription operation, BindingParameterCollection parameters)
            {
                var result = operation.Messages[1].Body.ReturnValue;
                if (typeof(Task).IsAssignableFrom(result.Type))
                    result.Type = result.Type.IsGenericType ? result.Type.GetGenericArguments()[0] : typeof(void);
            }

            public void ApplyDispatchBehavior(OperationDescription operation, DispatchOperation dispatch)
            {
                _invoker = dispatch.Invoker;
                dispatch.Invoker = this;
            }

            public void ApplyClientBehavior(OperationDescription operation, ClientOperation client) { }
            public void Validate(OperationDescription operation) { }

            public object[] AllocateInputs() => _invoker.AllocateInputs();

            public object Invoke(object instance, object[] inputs, out object[] outputs)
            {
                var result = _invoker.Invoke(instance, inputs, out outputs);
                if (!(result is Task task))
                    return result;
                task.GetAwaiter().GetResult();
                return task.GetType().IsGenericType ? task.GetType().GetProperty("Result").GetValue(task) : null;
            }

            public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state) => throw new NotSupportedException();
            public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) => throw new NotSupportedException();
            public bool IsSynchronous => true;
        }
    }
}
