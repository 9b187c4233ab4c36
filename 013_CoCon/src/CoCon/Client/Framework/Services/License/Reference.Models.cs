// Data contracts of the room service, with the names and namespaces of its types (CoCon.License).
namespace CoCon.Client.Framework.Services.License
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Each module goes over the wire by its member name, spelled exactly as written, such as
    /// AdvandedLogging. Renaming a member, or removing its [EnumMember], makes that value fail to
    /// serialize or fail to match the service.
    /// </summary>
    [DataContract(Name = "LicenseModule", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.License")]
    public enum LicenseModule
    {
        [EnumMember] AdvancedRecording = 0,
        [EnumMember] AdvancedTimer = 1,
        [EnumMember] AdvandedLogging = 2,
        [EnumMember] Audio = 3,
        [EnumMember] Authentication = 4,
        [EnumMember] Discussion = 5,
        [EnumMember] Documents = 6,
        [EnumMember] Intercom = 7,
        [EnumMember] Interpretation = 8,
        [EnumMember] Nameplate = 9,
        [EnumMember] Video = 10,
        [EnumMember] Voting = 11,
        [EnumMember] VirtualInterpretation = 12,
    }

}
