// The room service's data contracts that this service reference uses, as the room service declares them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Services.Interpretation
{
    /// <summary>
    /// Name and Namespace must match the service's contract, or the serializer cannot pair the XML
    /// elements with these types; the lowercase member names below are the element names on the
    /// wire.
    /// </summary>
    [DataContract(Name = "Language", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public class Language
    {
        /// <summary>
        /// IsRequired makes reading fail when the element is missing, EmitDefaultValue writes it
        /// even when null, and Order puts name before iso.
        /// </summary>
        [DataMember(Name = "name", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public string Name { get; set; }
        [DataMember(Name = "iso", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Iso { get; set; }
    }

    [DataContract(Name = "InterpretationConfigurationDescription", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public class InterpretationConfigurationDescription
    {
        [DataMember(Name = "id", Order = 1, IsRequired = true, EmitDefaultValue = true)]
        public int Id { get; set; }
        [DataMember(Name = "name", Order = 2, IsRequired = true, EmitDefaultValue = true)]
        public string Name { get; set; }
        [DataMember(Name = "description", Order = 3, IsRequired = true, EmitDefaultValue = true)]
        public string Description { get; set; }
    }

    /// <summary>
    /// The serializer writes each value by its member name, such as Lock_A_Override_B rather than
    /// 2, and a value without EnumMember cannot be sent.
    /// </summary>
    [DataContract(Name = "InterBoothInterpretationMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum InterBoothInterpretationMode
    {
        [EnumMember]
        Mixed = 0,
        [EnumMember]
        Override = 1,
        [EnumMember]
        Lock_A_Override_B = 2,
    }

    /// <summary>
    /// Mixed is 0 and Override 1 here as well, the same numbers as the first two members of
    /// InterBoothInterpretationMode.
    /// </summary>
    [DataContract(Name = "IntraBoothInterpretationMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum IntraBoothInterpretationMode
    {
        [EnumMember]
        Mixed,
        [EnumMember]
        Override
    }

    [DataContract(Name = "LanguageChannelAudioRoutingMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum LanguageChannelAudioRoutingMode
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Booths = 1,
        [EnumMember]
        External = 2
    }

    /// <summary>
    /// Without explicit numbers On is 0, Off 1 and Mute 2, so a field of this type that is never
    /// set reads as On.
    /// </summary>
    [DataContract(Name = "DeskMicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models")]
    public enum DeskMicrophoneState
    {
        [EnumMember]
        On,
        [EnumMember]
        Off,
        [EnumMember]
        Mute
    }
}
