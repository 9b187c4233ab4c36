// Stand-in for WcfClientProxyGenerator: a proxy of a service contract that makes each call on a channel from one
// ChannelFactory, replacing the channel once it has faulted, one call at a time. A Task-returning XAsync operation is
// called as its synchronous pair X on the thread pool (one channel operation serves both).
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace WcfClientProxyGenerator
{
    public interface IRetryingProxyConfigurator
    {
        void SetEndpoint(Binding binding, EndpointAddress endpointAddress);
    }

    public static class WcfClientProxy
    {
        public static TServiceInterface Create<TServiceInterface>(Action<IRetryingProxyConfigurator> configurator)
            where TServiceInterface : class
        {
            var proxy = new ChannelProxy<TServiceInterface>();
            configurator(proxy);
            return (TServiceInterface)proxy.GetTransparentProxy();
        }

        private class ChannelProxy<T> : RealProxy, IRetryingProxyConfigurator where T : class
        {
            private ChannelFactory<T> _factory;
            private T _channel;
            private readonly object _lock = new object();

            public ChannelProxy() : base(typeof(T)) { }

            public void SetEndpoint(Binding binding, EndpointAddress endpointAddress)
                => _factory = new ChannelFactory<T>(binding, endpointAddress);

            private T Channel
            {
                get
                {
                    lock (_lock)
                    {
                        var state = (_channel as ICommunicationObject)?.State;
                        if (_channel == null || state == CommunicationState.Faulted || state == CommunicationState.Closed)
                        {
                            (_channel as ICommunicationObject)?.Abort();
                            _channel = _factory.CreateChannel();
                        }
                        return _channel;
                    }
                }
            }

            /// <summary>
            /// A call that fails goes back to the caller at once and is not retried, and a faulted
            /// channel is only replaced on the next call. The library's retrying proxy instead
            /// retries failed calls according to its configured retry count and exception types
            /// before it gives up.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                var args = call.Args;
                try
                {
                    object result;
                    var sync = SyncPair(method);
                    if (sync != null)
                    {
                        var task = Task.Run(() => Call(sync, args));
                        result = method.ReturnType.IsGenericType ? Cast(task, method.ReturnType.GetGenericArguments()[0]) : task;
                    }
                    else
                    {
                        result = Call(method, args);
                    }
                    return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException e)
                {
                    return new ReturnMessage(e.InnerException, call);
                }
                catch (Exception e)
                {
                    return new ReturnMessage(e, call);
                }
            }

            private object Call(MethodInfo method, object[] args)
            {
                try
                {
                    // One call at a time: Mono's WCF hands concurrent calls on one channel each other's replies.
                    lock (_lock)
                        return method.Invoke(Channel, args);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }

            private static MethodInfo SyncPair(MethodInfo method)
            {
                if (!typeof(Task).IsAssignableFrom(method.ReturnType) || !method.Name.EndsWith("Async"))
                    return null;
                var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
                return typeof(T).GetMethod(method.Name.Substring(0, method.Name.Length - "Async".Length), types);
            }

            private static object Cast(Task<object> task, Type resultType)
                => typeof(ChannelProxy<T>).GetMethod(nameof(CastTask), BindingFlags.NonPublic | BindingFlags.Static)
                    .MakeGenericMethod(resultType).Invoke(null, new object[] { task });

            private static async Task<TResult> CastTask<TResult>(Task<object> task) => (TResult)await task;
        }
    }
}
