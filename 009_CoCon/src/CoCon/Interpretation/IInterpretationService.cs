/*
 * WCF service contract that offers interpretation-system operations to other services: languages,
 * configuration create/read/update/delete and activation, desk, channel-quality and listener
 * snapshots, messaging, floor name and autofloor state. Every operation returns a Task. Clients
 * bind to the OperationContract Name values, so renaming a C# method is harmless, while editing a
 * Name breaks existing callers.
 */
using CoCon.Interpretation.Events;
using CoCon.Interpretation.Models;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CoCon.Interpretation
{
    /// <summary>
    /// Interface for service which gives methods to other services for communication with interpretation system.
    /// </summary>
    [ServiceContract(Namespace = ns.ns_manager.NS_CoCon)]
    public interface IInterpretationService
    {
        #region Standby service
        [OperationContract(Name = "getLanguages")]
        Task<ICollection<Language>> GetLanguages();
        [OperationContract(Name = "saveLanguages")]
        Task SaveLanguages(IEnumerable<Language> languages);
        #endregion

        #region Interpretation system configurations
        /// <summary>
        /// Returns summaries only; a full configuration is loaded by its Id through
        /// getInterpretationConfiguration.
        /// </summary>
        [OperationContract(Name = "getInterpretationConfigurations")]
        Task<ICollection<InterpretationConfigurationDescription>> GetInterpretationConfigurations();
        [OperationContract(Name = "getInterpretationConfiguration")]
        Task<InterpretationConfiguration> GetInterpretationConfiguration(int id);
        [OperationContract(Name = "createInterpretationConfiguration")]
        Task<InterpretationConfiguration> CreateInterpretationConfiguration(InterpretationConfiguration config);
        [OperationContract(Name = "updateInterpretationConfiguration")]
        Task<InterpretationConfiguration> UpdateInterpretationConfiguration(InterpretationConfiguration config);
        [OperationContract(Name = "deleteInterpretationConfiguration")]
        Task DeleteInterpretationConfiguration(int id);
        [OperationContract(Name = "getActiveConfiguration")]
        Task<InterpretationConfiguration> GetActiveConfiguration();
        /// <summary>
        /// Takes an Id from the summaries above; the active configuration is read back with
        /// getActiveConfiguration.
        /// </summary>
        [OperationContract(Name = "changeActiveConfiguration")]
        Task ChangeActiveConfiguration(int id);
        [OperationContract(Name = "getDeskStates")]
        Task<ICollection<DeskState>> GetDeskStates();
        [OperationContract(Name = "getChannelQualities")]
        Task<ICollection<ChannelQuality>> GetChannelQualities();
        [OperationContract(Name = "getChannelListeners")]
        Task<ICollection<ChannelListeners>> GetChannelListeners();
        #endregion

        #region Important operational configuration methods
        /// <summary>
        /// booths selects recipients by booth; SendMessageModel bundles these three arguments.
        /// </summary>
        [OperationContract(Name = "sendMessage")]
        Task SendMessage(string message, bool beep, IEnumerable<int> booths);
        [OperationContract(Name = "getFloorName")]
        Task<string> GetFloorName();
        /// <summary>
        /// Returns a string result as well as taking the new name.
        /// </summary>
        [OperationContract(Name = "setFloorName")]
        Task<string> SetFloorName(string name);
        [OperationContract(Name = "getAutoFloorState")]
        Task<AutoFloorState> GetAutoFloorState();
        /// <summary>
        /// Takes a configuration Id, like delete and change-active.
        /// </summary>
        [OperationContract(Name = "resetInterpretationConfiguration")]
        Task ResetInterpretationConfiguration(int id);
        #endregion
    }
}
