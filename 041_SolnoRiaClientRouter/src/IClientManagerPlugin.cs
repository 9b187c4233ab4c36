using SolnoRia.Processor;
using System.ComponentModel.Composition;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// Plugin for client manager to be used by OtherOptionsManagerModule
    /// </summary>
    [InheritedExport]
    public interface IClientManagerPlugin : INotifyToClients, IMicrophoneEvents, IVotingEvents, IBadgeEvents, ICoConServiceEvents, IDocumentEvents, IMessageEvents, IScreenEvents, ITimeRecordEvents, IMeetingEvents, IControlRoomEvents, IRoomEvents, IAuthenticationEvents
    {
        /// <summary>
        /// Listen port
        /// </summary>
        int Port { get; }

        /// <summary>
        /// Host of plugin. Used to call methods of client manager
        /// </summary>
        IClientMangerPluginHost PluginHost { get; set; }

        /// <summary>
        /// Initialize plugin that used when executing commands 
        /// </summary>
        /// <param name="name"></param>
        void Initialize(string name);

        /// <summary>
        /// Name of running plugin
        /// </summary>
        string ThisName { get; }

        /// <summary>
        /// Close plugin
        /// </summary>
        void Close();

        /// <summary>
        /// Just for testing
        /// </summary>
        void Test();
    }
}
