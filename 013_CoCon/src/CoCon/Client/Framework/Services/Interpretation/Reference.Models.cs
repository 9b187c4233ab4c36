// Data contracts of the room service, with the names and namespaces of its types (BelroVik.Interpretation.Models, CoCon.Interpretation.Data, CoCon.Interpretation.Models).
namespace CoCon.Client.Framework.Services.Interpretation
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "Language", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class Language
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string Iso { get; set; }
    }

    [DataContract(Name = "InterpretationConfigurationDescription", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InterpretationConfigurationDescription
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
    }

    [DataContract(Name = "InterpretationConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InterpretationConfiguration
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public bool IsLocked { get; set; }
        [DataMember] public bool IsAudienceIndicationEnabled { get; set; }
        [DataMember] public int AudienceIndicationUpdateInterval { get; set; }
        [DataMember] public IntraBoothConfiguration IntraBoothConfiguration { get; set; }
        [DataMember] public InterBoothInterpretationMode InterBoothInterpretationMode { get; set; }
        [DataMember] public bool IsSlowdownEnabled { get; set; }
        [DataMember] public LanguageChannel[] Channels { get; set; }
        [DataMember] public InterpretationDeskConfiguration[] DeskConfigurations { get; set; }
    }

    [DataContract(Name = "DeskState", Namespace = "http://schemas.datacontract.org/2004/07/BelroVik.Interpretation.Models")]
    public partial class DeskState
    {
        [DataMember] public int Booth { get; set; }
        [DataMember] public int Desk { get; set; }
        [DataMember] public int ActiveRelay { get; set; }
        [DataMember] public int ActiveOutput { get; set; }
        [DataMember] public int[] CurrentRelayChannelPresets { get; set; }
        [DataMember] public int[] CurrentOutputChannelPresets { get; set; }
        [DataMember] public DeskMicrophoneState MicrophoneState { get; set; }
        [DataMember] public bool IsSlowdownActive { get; set; }
    }

    [DataContract(Name = "ChannelQuality", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Data")]
    public partial class ChannelQuality
    {
        [DataMember] public int Order { get; set; }
        [DataMember] public int Quality { get; set; }
    }

    [DataContract(Name = "ChannelListeners", Namespace = "http://schemas.datacontract.org/2004/07/BelroVik.Interpretation.Models")]
    public partial class ChannelListeners
    {
        [DataMember] public int Channel { get; set; }
        [DataMember] public int Listeners { get; set; }
    }

    [DataContract(Name = "AutoFloorState", Namespace = "http://schemas.datacontract.org/2004/07/BelroVik.Interpretation.Models")]
    public partial class AutoFloorState
    {
        [DataMember] public int Channel { get; set; }
        [DataMember] public bool IsActive { get; set; }
        [DataMember] public int Booth { get; set; }
    }

    [DataContract(Name = "LanguageChannel", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class LanguageChannel
    {
        [DataMember] public int Order { get; set; }
        [DataMember] public string Language { get; set; }
        [DataMember] public string DisplayText { get; set; }
        [DataMember] public LanguageChannelAudioRoutingMode RoutingMode { get; set; }
        [DataMember] public int[] Booths { get; set; }
        [DataMember] public bool AutoFloor { get; set; }
        [DataMember] public bool IsRecorded { get; set; }
    }

    [DataContract(Name = "InterpretationDeskConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InterpretationDeskConfiguration
    {
        [DataMember] public int Booth { get; set; }
        [DataMember] public int Desk { get; set; }
        [DataMember] public int[] AllowedOutputChannels { get; set; }
        [DataMember] public int[] RelayChannelPresets { get; set; }
        [DataMember] public int[] OutputChannelPresets { get; set; }
    }

    [DataContract(Name = "LanguageChannelAudioRoutingMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum LanguageChannelAudioRoutingMode
    {
        [EnumMember] Disabled = 0,
        [EnumMember] Booths = 1,
        [EnumMember] External = 2,
    }

    [DataContract(Name = "IntraBoothConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class IntraBoothConfiguration
    {
        [DataMember] public bool IsMultipleChannelActivationAllowed { get; set; }
        [DataMember] public IntraBoothInterpretationMode InterpretationMode { get; set; }
    }

    [DataContract(Name = "IntraBoothInterpretationMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum IntraBoothInterpretationMode
    {
        [EnumMember] Mixed = 0,
        [EnumMember] Override = 1,
    }

    [DataContract(Name = "InterBoothInterpretationMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum InterBoothInterpretationMode
    {
        [EnumMember] Mixed = 0,
        [EnumMember] Override = 1,
        [EnumMember] Lock_A_Override_B = 2,
    }

    [DataContract(Name = "DeskMicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum DeskMicrophoneState
    {
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
        [EnumMember] Mute = 2,
    }

}
