/*
 * Wraps one WCF call per invocation. Every Use and UseAsync overload lazily creates a
 * ChannelFactory for TChannel from endpoint configuration and stores it in a static field that the
 * four methods share. Each call then opens a fresh proxy channel, runs the caller's code block
 * against it and, in a finally block, disposes of the channel. A faulted channel is aborted,
 * because Close on a faulted channel throws; any other channel is closed gracefully. The factory
 * field is public, so a caller can assign one before the first call, and that factory is then used
 * instead of one from configuration.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Extensions
{
    using CommunicationState = System.ServiceModel.CommunicationState;

    public static class Service<TChannel>
    {
        /// <summary>
        /// There is one field for each closed TChannel type, and it is reused across calls. It
        /// stays null until the first call or an explicit assignment.
        /// </summary>
        public static ChannelFactory<TChannel> ChannelFactory = null;

        public static TReturn Use<TReturn>(Func<TChannel, TReturn> codeBlock)
        {
            if (ChannelFactory == null) ChannelFactory = new ChannelFactory<TChannel>("");
            // A new channel is opened for every call. The cast to IClientChannel exposes State,
            // Abort and Close for the cleanup below.
            var proxy = (IClientChannel)ChannelFactory.CreateChannel();

            try
            {
                // The result is produced before the finally runs, so the channel is closed only
                // after the block has returned.
                return codeBlock((TChannel)proxy);
            }
            finally
            {
                // Aborting instead of closing a faulted channel means no second exception from
                // Close is raised inside finally, which would otherwise replace the block's own
                // exception.
                if (proxy.State == CommunicationState.Faulted)
                    proxy.Abort();
                else
                    proxy.Close();
            }
        }

        /// <summary>
        /// Exceptions from the code block reach the caller.
        /// </summary>
        public static void Use(Action<TChannel> codeBlock)
        {
            if (ChannelFactory == null) ChannelFactory = new ChannelFactory<TChannel>("");
            var proxy = (IClientChannel)ChannelFactory.CreateChannel();

            try
            {
                // The code block gets the same channel for its whole run; the cleanup below
                // matches the function overload above.
                codeBlock((TChannel)proxy);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (proxy.State == CommunicationState.Faulted)
                    proxy.Abort();
                else
                    proxy.Close();
            }
        }

        /// <summary>
        /// Exceptions from the awaited call reach the caller, as in the synchronous Action overload.
        /// </summary>
        public static async Task UseAsync(Func<TChannel, Task> codeBlock)
        {
            if (ChannelFactory == null) ChannelFactory = new ChannelFactory<TChannel>("");
            IClientChannel proxy = (IClientChannel)ChannelFactory.CreateChannel();

            try
            {
                // Awaiting inside the try keeps the channel open until the asynchronous call has
                // finished, not just until the task has been created.
                await codeBlock((TChannel)proxy);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (proxy.State == CommunicationState.Faulted)
                    proxy.Abort();
                else
                    proxy.Close();
            }
        }

        /// <summary>
        /// As in UseAsync without a result, exceptions reach the caller.
        /// </summary>
        public static async Task<TReturn> UseAsync<TReturn>(Func<TChannel, Task<TReturn>> codeBlock)
        {
            if (ChannelFactory == null) ChannelFactory = new ChannelFactory<TChannel>("");
            IClientChannel proxy = (IClientChannel)ChannelFactory.CreateChannel();

            try
            {
                // Returning the task without await would let the finally close the channel while
                // the call was still running, so the await must stay.
                return await codeBlock((TChannel)proxy);
            }
            finally
            {
                if (proxy.State == CommunicationState.Faulted)
                    proxy.Abort();
                else
                    proxy.Close();
            }
        }
    }
}
