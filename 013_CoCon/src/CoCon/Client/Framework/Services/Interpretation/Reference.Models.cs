// Data contracts of the room service, with the names, member names and namespace of its types (CoCon.Interpretation.Models).
namespace CoCon.Client.Framework.Services.Interpretation
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "Language", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class Language
    {
        /// <summary>
        /// Members with Name and Order go on the wire under the camelCase Name and sorted by Order,
        /// so "name" is written before "iso". Renaming the C# property leaves the message
        /// unchanged, but changing Name, Order or the contract Namespace stops it matching the
        /// service's type.
        /// </summary>
        [DataMember(Name = "name", Order = 1)] public string Name { get; set; }
        [DataMember(Name = "iso", Order = 2)] public string Iso { get; set; }
    }

    [DataContract(Name = "InterpretationConfigurationDescription", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InterpretationConfigurationDescription
    {
        /// <summary>
        /// Its three members have the same wire names and Order values as the first three members
        /// of InterpretationConfiguration.
        /// </summary>
        [DataMember(Name = "id", Order = 1)] public int Id { get; set; }
        [DataMember(Name = "name", Order = 2)] public string Name { get; set; }
        [DataMember(Name = "description", Order = 3)] public string Description { get; set; }
    }

    [DataContract(Name = "InterpretationConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InterpretationConfiguration
    {
        [DataMember(Name = "id", Order = 1)] public int Id { get; set; }
        [DataMember(Name = "name", Order = 2)] public string Name { get; set; }
        [DataMember(Name = "description", Order = 3)] public string Description { get; set; }
        [DataMember(Name = "isLocked", Order = 4)] public bool IsLocked { get; set; }
        [DataMember(Name = "isAudienceIndicationEnabled", Order = 5)] public bool IsAudienceIndicationEnabled { get; set; }
        [DataMember(Name = "audienceIndicationUpdateInterval", Order = 6)] public int AudienceIndicationUpdateInterval { get; set; }
        /// <summary>
        /// Deserialization runs no constructor, so when this element is absent the property keeps
        /// its default of null. Callers must check it before reading InterpretationMode or
        /// IsMultipleChannelActivationAllowed.
        /// </summary>
        [DataMember(Name = "intraBoothConfiguration", Order = 7)] public IntraBoothConfiguration IntraBoothConfiguration { get; set; }
        [DataMember(Name = "interBoothInterpretationMode", Order = 8)] public InterBoothInterpretationMode InterBoothInterpretationMode { get; set; }
        [DataMember(Name = "isSlowdownEnabled", Order = 9)] public bool IsSlowdownEnabled { get; set; }
        /// <summary>
        /// Both arrays are written as a wrapper element with one child per entry. A null array goes
        /// as a nil element and an empty one as an empty wrapper, and each comes back in that form.
        /// </summary>
        [DataMember(Name = "channels", Order = 10)] public LanguageChannel[] Channels { get; set; }
        [DataMember(Name = "deskConfigurations", Order = 11)] public InterpretationDeskConfiguration[] DeskConfigurations { get; set; }
    }

    [DataContract(Name = "DeskState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class DeskState
    {
        /// <summary>
        /// These bare [DataMember] members have no Name or Order, so each property name is its wire
        /// name and they are written in ordinal order: ActiveOutput, ActiveRelay, Booth,
        /// CurrentOutputChannelPresets, CurrentRelayChannelPresets, Desk, IsSlowdownActive,
        /// MicrophoneState. Renaming a property therefore changes both its element name and its
        /// position, and the serializer skips elements that arrive out of order.
        /// </summary>
        [DataMember] public int Booth { get; set; }
        [DataMember] public int Desk { get; set; }
        [DataMember] public int ActiveRelay { get; set; }
        [DataMember] public int ActiveOutput { get; set; }
        /// <summary>
        /// Either preset array can arrive as null when the service sends it nil or leaves it out.
        /// </summary>
        [DataMember] public int[] CurrentRelayChannelPresets { get; set; }
        [DataMember] public int[] CurrentOutputChannelPresets { get; set; }
        /// <summary>
        /// default(DeskMicrophoneState) is On, so a DeskState built in code without setting this
        /// member reports On.
        /// </summary>
        [DataMember] public DeskMicrophoneState MicrophoneState { get; set; }
        [DataMember] public bool IsSlowdownActive { get; set; }
    }

    [DataContract(Name = "ChannelQuality", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class ChannelQuality
    {
        /// <summary>
        /// Ordinal order matches declaration order here: Channel, then Quality.
        /// </summary>
        [DataMember] public int Channel { get; set; }
        [DataMember] public int Quality { get; set; }
    }

    [DataContract(Name = "ChannelListeners", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class ChannelListeners
    {
        /// <summary>
        /// Written as Channel, then Listeners.
        /// </summary>
        [DataMember] public int Channel { get; set; }
        [DataMember] public int Listeners { get; set; }
    }

    [DataContract(Name = "AutoFloorState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class AutoFloorState
    {
        /// <summary>
        /// Ordinal order differs from declaration order: Booth, Channel, IsActive.
        /// </summary>
        [DataMember] public int Channel { get; set; }
        [DataMember] public bool IsActive { get; set; }
        [DataMember] public int Booth { get; set; }
    }

    [DataContract(Name = "LanguageChannel", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class LanguageChannel
    {
        [DataMember(Name = "order", Order = 1)] public int Order { get; set; }
        [DataMember(Name = "language", Order = 2)] public string Language { get; set; }
        [DataMember(Name = "displayText", Order = 3)] public string DisplayText { get; set; }
        /// <summary>
        /// Holding Interpreter here makes serialization fail for this channel and for any
        /// InterpretationConfiguration whose Channels contains it.
        /// </summary>
        [DataMember(Name = "routingMode", Order = 4)] public LanguageChannelAudioRoutingMode RoutingMode { get; set; }
        [DataMember(Name = "booths", Order = 5)] public int[] Booths { get; set; }
        [DataMember(Name = "autoFloor", Order = 6)] public bool AutoFloor { get; set; }
        [DataMember(Name = "isRecorded", Order = 7)] public bool IsRecorded { get; set; }
    }

    [DataContract(Name = "InterpretationDeskConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class InterpretationDeskConfiguration
    {
        [DataMember(Name = "booth", Order = 1)] public int Booth { get; set; }
        [DataMember(Name = "desk", Order = 2)] public int Desk { get; set; }
        [DataMember(Name = "allowedOutputChannels", Order = 3)] public int[] AllowedOutputChannels { get; set; }
        [DataMember(Name = "relayChannelPresets", Order = 4)] public int[] RelayChannelPresets { get; set; }
        [DataMember(Name = "outputChannelPresets", Order = 5)] public int[] OutputChannelPresets { get; set; }
    }

    /// <summary>
    /// Enum values travel as their member names, not their numbers. Each [EnumMember] name must
    /// match the service's spelling, and the numbers matter only inside this process; for example,
    /// default(LanguageChannelAudioRoutingMode) is Disabled.
    /// </summary>
    [DataContract(Name = "LanguageChannelAudioRoutingMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum LanguageChannelAudioRoutingMode
    {
        [EnumMember] Disabled = 0,
        [EnumMember] Booths = 1,
        [EnumMember] External = 2,
        // The interpreter application's mode the room service does not have (no [EnumMember]: a channel in it cannot
        // be sent to the service).
        Interpreter = 3,
    }

    [DataContract(Name = "IntraBoothConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public partial class IntraBoothConfiguration
    {
        [DataMember(Name = "isMultipleChannelActivationAllowed", Order = 1)] public bool IsMultipleChannelActivationAllowed { get; set; }
        [DataMember(Name = "interpretationMode", Order = 2)] public IntraBoothInterpretationMode InterpretationMode { get; set; }
    }

    /// <summary>
    /// A new IntraBoothConfiguration reports Mixed (0) until InterpretationMode is set.
    /// </summary>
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
        /// <summary>
        /// Sent spelled exactly as written, underscores included. A new InterpretationConfiguration
        /// reports Mixed here until the mode is set.
        /// </summary>
        [EnumMember] Lock_A_Override_B = 2,
    }

    /// <summary>
    /// Values go over the wire by name; the numbers only fix the in-process default, which is On.
    /// </summary>
    [DataContract(Name = "DeskMicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum DeskMicrophoneState
    {
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
        [EnumMember] Mute = 2,
    }

}
