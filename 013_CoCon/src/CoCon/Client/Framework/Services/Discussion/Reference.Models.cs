// Data contracts of the room service, with the names and namespaces of its types (CoCon.Discussion.Models).
namespace CoCon.Client.Framework.Services.Discussion
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>The room's discussion settings; they tell a change, as a data-bound reference does.</summary>
    [DataContract(Name = "RoomConferenceSettings", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public partial class RoomConferenceSettings : System.ComponentModel.INotifyPropertyChanged
    {
        private int _maximumNumberOfSpeakers;
        private MicrophoneMode _microphoneMode;
        private MicrophoneActivationType _microphoneActivationType;
        private bool _canSpeakerOverrideOtherSpeaker;
        private bool _canSpeakerCancelRequest;
        private bool _lowHeadphoneEabled;
        private bool _canSwitchOff;
        private bool _enableReply;
        private bool _enableRequestSession;
        private ReplyButtons _buttonReply;
        private LedColors _ledColorOn;
        private LedColors _ledColorRequest;
        private LedColors _ledColorReply;
        private LedInactive _ledInactive;
        private NextPersonToSpeakIndication _ledStateNextInLine;

        /// <summary>
        /// No handler is attached while the serializer fills a new instance, so notifications reach
        /// only subscribers added after the object arrives.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter goes through Set, so each assignment raises PropertyChanged and bound views
        /// refresh, including assignments a settings dialog makes before sending the object back.
        /// </summary>
        [DataMember] public int MaximumNumberOfSpeakers { get => _maximumNumberOfSpeakers; set => Set(ref _maximumNumberOfSpeakers, value, nameof(MaximumNumberOfSpeakers)); }
        [DataMember] public MicrophoneMode MicrophoneMode { get => _microphoneMode; set => Set(ref _microphoneMode, value, nameof(MicrophoneMode)); }
        [DataMember] public MicrophoneActivationType MicrophoneActivationType { get => _microphoneActivationType; set => Set(ref _microphoneActivationType, value, nameof(MicrophoneActivationType)); }
        [DataMember] public bool CanSpeakerOverrideOtherSpeaker { get => _canSpeakerOverrideOtherSpeaker; set => Set(ref _canSpeakerOverrideOtherSpeaker, value, nameof(CanSpeakerOverrideOtherSpeaker)); }
        [DataMember] public bool CanSpeakerCancelRequest { get => _canSpeakerCancelRequest; set => Set(ref _canSpeakerCancelRequest, value, nameof(CanSpeakerCancelRequest)); }
        [DataMember] public bool LowHeadphoneEabled { get => _lowHeadphoneEabled; set => Set(ref _lowHeadphoneEabled, value, nameof(LowHeadphoneEabled)); }
        [DataMember] public bool CanSwitchOff { get => _canSwitchOff; set => Set(ref _canSwitchOff, value, nameof(CanSwitchOff)); }
        [DataMember] public bool EnableReply { get => _enableReply; set => Set(ref _enableReply, value, nameof(EnableReply)); }
        [DataMember] public bool EnableRequestSession { get => _enableRequestSession; set => Set(ref _enableRequestSession, value, nameof(EnableRequestSession)); }
        [DataMember] public ReplyButtons ButtonReply { get => _buttonReply; set => Set(ref _buttonReply, value, nameof(ButtonReply)); }
        [DataMember] public LedColors LedColorOn { get => _ledColorOn; set => Set(ref _ledColorOn, value, nameof(LedColorOn)); }
        [DataMember] public LedColors LedColorRequest { get => _ledColorRequest; set => Set(ref _ledColorRequest, value, nameof(LedColorRequest)); }
        [DataMember] public LedColors LedColorReply { get => _ledColorReply; set => Set(ref _ledColorReply, value, nameof(LedColorReply)); }
        [DataMember] public LedInactive LedInactive { get => _ledInactive; set => Set(ref _ledInactive, value, nameof(LedInactive)); }
        [DataMember] public NextPersonToSpeakIndication LedStateNextInLine { get => _ledStateNextInLine; set => Set(ref _ledStateNextInLine, value, nameof(LedStateNextInLine)); }

        /// <summary>
        /// The new value is not compared with the old one. Setting MaximumNumberOfSpeakers to 4
        /// when it is already 4 still raises PropertyChanged with "MaximumNumberOfSpeakers".
        /// </summary>
        private void Set<T>(ref T field, T value, string name)
        {
            field = value;
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

    [DataContract(Name = "MicrophoneMode", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneMode
    {
        /// <summary>
        /// The underscore is part of the member name, and the name is what travels, so it must stay
        /// as written.
        /// </summary>
        [EnumMember] Direct_Access = 0,
        [EnumMember] Request = 1,
        [EnumMember] Group = 2,
        [EnumMember] Other = 3,
        // The room configuration's modes the room service does not have (no [EnumMember]: settings in one cannot be
        // sent to it).
        AllSpeakersSameChannelSelection = 4,
        /// <summary>
        /// These are numbered after Other, so none matches a service value. A switch over
        /// MicrophoneMode sees eight cases, but only the first four can come back from the service.
        /// </summary>
        ChairmanControlsQueue = 5,
        QueueWithOverride = 6,
        Queue = 7,
    }

    [DataContract(Name = "MicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneState
    {
        /// <summary>
        /// On is 0, so a SeatMicrophoneState built locally without setting MicrophoneState reads
        /// On, and NextPersonToSpeakIndication likewise defaults to On.
        /// </summary>
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
    }

    [DataContract(Name = "MicrophoneActivationType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum MicrophoneActivationType
    {
        /// <summary>
        /// Toggle is 0 and is therefore the value of a freshly built RoomConferenceSettings until
        /// the service's values are assigned.
        /// </summary>
        [EnumMember] Toggle = 0,
        [EnumMember] Push = 1,
        [EnumMember] Vox = 2,
    }

    [DataContract(Name = "SeatMicrophoneState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public partial class SeatMicrophoneState
    {
        [DataMember] public int SeatNumber { get; set; }
        [DataMember] public MicrophoneState MicrophoneState { get; set; }
        [DataMember] public bool IsRequestingToSpeak { get; set; }
        [DataMember] public bool IsRequestingToReply { get; set; }
    }

    [DataContract(Name = "SeatPriorityState", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public partial class SeatPriorityState
    {
        [DataMember] public int SeatId { get; set; }
        [DataMember] public SeatRoleType Role { get; set; }
    }

    [DataContract(Name = "ReplyButtons", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum ReplyButtons
    {
        /// <summary>
        /// Prior is the default of ButtonReply on a new instance.
        /// </summary>
        [EnumMember] Prior = 0,
        [EnumMember] Next = 1,
    }

    [DataContract(Name = "LedColors", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum LedColors
    {
        /// <summary>
        /// Red is 0 here but 1 in LedInactive, and Green is 1 here but 2 there. Converting between
        /// the two by casting turns Red into Off, so they have to be matched by name.
        /// </summary>
        [EnumMember] Red = 0,
        [EnumMember] Green = 1,
    }

    [DataContract(Name = "LedInactive", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum LedInactive
    {
        [EnumMember] Off = 0,
        [EnumMember] Red = 1,
        [EnumMember] Green = 2,
    }

    [DataContract(Name = "NextPersonToSpeakIndication", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum NextPersonToSpeakIndication
    {
        [EnumMember] On = 0,
        [EnumMember] Off = 1,
    }

    [DataContract(Name = "SeatRoleType", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Discussion.Models")]
    public enum SeatRoleType
    {
        /// <summary>
        /// Delegate is 0, so a SeatPriorityState whose Role is never set is sent as Delegate.
        /// </summary>
        [EnumMember] Delegate = 0,
        [EnumMember] Vip = 1,
        [EnumMember] Chairman = 2,
    }

}
