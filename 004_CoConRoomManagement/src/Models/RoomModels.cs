/*
 * Declares the enums for tabs, unit capabilities and video input and output kinds. UnicosTab and
 * the two video enums carry DataContract and EnumMember, so DataContractSerializer writes their
 * members by name. UnicosTab numbers its tabs from 1, so default(UnicosTab), which is 0, names no
 * tab.
 */
namespace CoCon.RoomManagement.Models
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The unicos tab.
    /// </summary>
    [DataContract]
    public enum UnicosTab
    {
        /// <summary>The home.</summary>
        [EnumMember]
        Home = 1,

        /// <summary>The discussion.</summary>
        [EnumMember]
        Discussion = 2,

        /// <summary>The agenda.</summary>
        [EnumMember]
        Agenda = 3,

        /// <summary>The delegates.</summary>
        [EnumMember]
        Delegates = 4,

        /// <summary>The voting.</summary>
        [EnumMember]
        Voting = 5,

        /// <summary>The documents.</summary>
        [EnumMember]
        Documents = 6,

        /// <summary>The messages.</summary>
        [EnumMember]
        Messages = 7,

        /// <summary>The web.</summary>
        [EnumMember]
        Web = 8,

        /// <summary>The services.</summary>
        [EnumMember]
        Services = 9,

        /// <summary>The configuration.</summary>
        [EnumMember]
        Configuration = 10,

        /// <summary>The intercom.</summary>
        [EnumMember]
        Intercom = 11,

        /// <summary>The video.</summary>
        [EnumMember]
        Video = 12,
    }

    /// <summary>
    /// Members take implicit values from 0 (Microphone 0, AllowDiscussion 10, IntegratedRequest
    /// 19), so inserting or reordering members shifts every later number.
    /// </summary>
    public enum UnitCapability
    {
        Microphone,
        Chairman,
        AudioInputChannelSelection,
        AudioOutputChannelSelection,
        VideoInput,
        VideoInputChannelSelection,
        VideoOutput,
        Voting,
        Badge,
        Nameplate,
        // The central unit's capabilities that 031 reports for its units.
        AllowDiscussion,
        VerifyPersonalData,
        AllowIntercom,
        Lis,
        AS,
        PF,
        Wap,
        OperatingDevice,
        PushToSpeak,
        IntegratedRequest
    }

    /// <summary>
    /// Implicit numbering makes default(VideoInputType) Webcam (0) rather than Unknown (3).
    /// </summary>
    [DataContract]
    public enum VideoInputType
    {
        [EnumMember]
        Webcam,
        [EnumMember]
        InputBox,
        [EnumMember]
        SDI,
        [EnumMember]
        Unknown
    }

    /// <summary>
    /// Implicit numbering makes default(VideoOutputType) ID (0) rather than Unknown (5); SDI shares
    /// its name with VideoInputType.SDI but is 4 here.
    /// </summary>
    [DataContract]
    public enum VideoOutputType
    {
        [EnumMember]
        ID,
        [EnumMember]
        MMU,
        [EnumMember]
        Delu,
        [EnumMember]
        OutputBox,
        [EnumMember]
        SDI,
        [EnumMember]
        Unknown
    }
}
