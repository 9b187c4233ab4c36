using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CoCon.License
{
    /// <summary>
    /// Also exposed as a WCF contract, so a change to the method signature changes the service
    /// contract for its clients.
    /// </summary>
    [ServiceContract]
    public interface ILicenseService
    {
        /// <summary>
        /// The enum is the only way to name a module, which keeps callers limited to the names the
        /// switch in LicenseService can translate.
        /// </summary>
        [OperationContract]
        Task<bool> ValidateLicense(LicenseModule moduleName);
    }

    /// <summary>
    /// Names of licensed modules
    /// </summary>
    [DataContract]
    public enum LicenseModule
    {
        /// <summary>
        /// Module AdvancedRecording
        /// </summary>
        [EnumMember]
        AdvancedRecording,
        /// <summary>
        /// Module AdvancedTimer
        /// </summary>
        [EnumMember]
        AdvancedTimer,
        /// <summary>
        /// Module AdvandedLogging
        /// </summary>
        [EnumMember]
        AdvandedLogging,
        /// <summary>
        /// Module Audio
        /// </summary>
        [EnumMember]
        Audio,
        /// <summary>
        /// Module Authentication
        /// </summary>
        [EnumMember]
        Authentication,
        /// <summary>
        /// Module Discussion
        /// </summary>
        [EnumMember]
        Discussion,
        /// <summary>
        /// Module Documents
        /// </summary>
        [EnumMember]
        Documents,
        /// <summary>
        /// Module Intercom
        /// </summary>
        [EnumMember]
        Intercom,
        /// <summary>
        /// Module Interpretation
        /// </summary>
        [EnumMember]
        Interpretation,
        /// <summary>
        /// Module Nameplate
        /// </summary>
        [EnumMember]
        Nameplate,
        /// <summary>
        /// Module Video
        /// </summary>
        [EnumMember]
        Video,
        /// <summary>
        /// Module Voting
        /// </summary>
        [EnumMember]
        Voting,
        /// <summary>
        /// Module VirtualInterpretation
        /// </summary>
        [EnumMember]
        VirtualInterpretation
    }
}
