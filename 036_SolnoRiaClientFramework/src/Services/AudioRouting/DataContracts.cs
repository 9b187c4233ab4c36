// The room service's data contracts that this service reference uses, as the room service declares them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Services.AudioRouting
{
    /// <summary>
    /// Holds the same Id, Name, Description and IsPredefined as AudioRoutingConfiguration, but none
    /// of its groups or channels.
    /// </summary>
    [DataContract(Name = "AudioRoutingDescription", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class AudioRoutingDescription
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool IsPredefined { get; set; }
    }

    /// <summary>
    /// Input groups, channels and output groups are separate lists. A channel's nodes hold an input
    /// group's name, and its OutputGroups are strings, so links between them are by name only.
    /// Renaming a group does not change the names held in channels.
    /// </summary>
    [DataContract(Name = "AudioRoutingConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class AudioRoutingConfiguration
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// Any of these lists is null, not empty, when the message leaves it out, since the
        /// serializer runs no initializers or constructors.
        /// </summary>
        [DataMember]
        public List<AudioInputGroup> InputGroups { get; set; }
        [DataMember]
        public List<Channel> Channels { get; set; }
        [DataMember]
        public List<AudioOutputGroup> OutputGroups { get; set; }
        [DataMember]
        public bool IsPredefined { get; set; }
        /// <summary>
        /// IsLocked and IsPredefined are plain flags; this type enforces nothing with them.
        /// </summary>
        [DataMember]
        public bool IsLocked { get; set; }
        [DataMember]
        public bool IsMultipleFloor { get; set; }
        [DataMember]
        public bool IsInterpreterFloor { get; set; }
    }

    /// <summary>
    /// One input of a node: the node, the kind and number of its input, and its gain, whose unit
    /// and range nothing here checks.
    /// </summary>
    [DataContract(Name = "AudioInput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class AudioInput
    {
        [DataMember]
        public int NodeId { get; set; }
        [DataMember]
        public AudioInputType InputType { get; set; }
        [DataMember]
        public int InputNumber { get; set; }
        [DataMember]
        public int Gain { get; set; }
    }

    /// <summary>
    /// The output counterpart of AudioInput, without a gain.
    /// </summary>
    [DataContract(Name = "AudioOutput", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class AudioOutput
    {
        [DataMember]
        public int NodeId { get; set; }
        [DataMember]
        public AudioOutputType OutputType { get; set; }
        [DataMember]
        public int OutputNumber { get; set; }
    }

    [DataContract(Name = "AudioRoutingNode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class AudioRoutingNode
    {
        /// <summary>
        /// Holds the input group's name, not the group itself.
        /// </summary>
        [DataMember]
        public string AudioInputGroupName { get; set; }
        [DataMember]
        public AudioRoutingNodeState State { get; set; }
        /// <summary>
        /// Passed through as is; no range is enforced here.
        /// </summary>
        [DataMember]
        public int MixValue { get; set; }
        /// <summary>
        /// A lock flag of the node, separate from the configuration's own IsLocked.
        /// </summary>
        [DataMember]
        public bool IsLocked { get; set; }
    }

    [DataContract(Name = "AudioInputGroup", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class AudioInputGroup
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public AudioInputGroupType Type { get; set; }
        /// <summary>
        /// Can be null, like the configuration's lists, when the message omits it.
        /// </summary>
        [DataMember]
        public List<AudioInput> Inputs { get; set; }
    }

    [DataContract(Name = "Channel", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class Channel
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<AudioRoutingNode> InputNodes { get; set; }
        [DataMember]
        public List<string> OutputGroups { get; set; }
    }

    [DataContract(Name = "AudioOutputGroup", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public class AudioOutputGroup
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public AudioOutputGroupType Type { get; set; }
        [DataMember]
        public List<AudioOutput> Outputs { get; set; }
    }

    /// <summary>
    /// Enum members are serialized by their names, so renaming one breaks the exchange with the
    /// sender, while reordering them does not.
    /// </summary>
    [DataContract(Name = "AudioRoutingNodeState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioRoutingNodeState
    {
        [EnumMember]
        On,
        [EnumMember]
        Off,
        [EnumMember]
        Backup
    }
    /// <summary>
    /// These are the kinds an AudioOutputGroup's Type can hold.
    /// </summary>
    [DataContract(Name = "AudioOutputGroupType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.AudioRouting.Models")]
    public enum AudioOutputGroupType
    {
        [EnumMember]
        Floor,
        [EnumMember]
        Language,
        [EnumMember]
        User
    }
}
