using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace SolnoRia.ClientFramework.Extensions
{
    /// <summary>
    /// One channel a call to the contract TChannel, made by the factory ServiceHelper.Connect sets for it (or, before
    /// that, by the client endpoint of the configuration). The channel is closed after the call, aborted when faulted.
    /// The server side has the same helper as SolnoRia.Processor.Extensions.Service.
    /// </summary>
    public static class Service<TChannel>
    {
        public static ChannelFactory<TChannel> ChannelFactory = null;

        private static IClientChannel Open()
        {
            if (ChannelFactory == null) ChannelFactory = new ChannelFactory<TChannel>("*");
            return (IClientChannel)ChannelFactory.CreateChannel();
        }

        private static void Release(IClientChannel proxy)
        {
            if (proxy.State == System.ServiceModel.CommunicationState.Faulted)
                proxy.Abort();
            else
            {
                try { proxy.Close(); }
                catch (Exception) { proxy.Abort(); }
            }
        }

        public static TReturn Use<TReturn>(Func<TChannel, TReturn> codeBlock)
        {
            var proxy = Open();
            try
            {
                return codeBlock((TChannel)proxy);
            }
            finally
            {
                Release(proxy);
            }
        }

        public static void Use(Action<TChannel> codeBlock)
        {
            Use<object>(channel => { codeBlock(channel); return null; });
        }

        public static async Task<TReturn> UseAsync<TReturn>(Func<TChannel, Task<TReturn>> codeBlock)
        {
            var proxy = Open();
            try
            {
                return await codeBlock((TChannel)proxy);
            }
            finally
            {
                Release(proxy);
            }
        }

        public static Task UseAsync(Func<TChannel, Task> codeBlock)
        {
            return UseAsync<object>(async channel => { await codeBlock(channel); return null; });
        }
    }
}
