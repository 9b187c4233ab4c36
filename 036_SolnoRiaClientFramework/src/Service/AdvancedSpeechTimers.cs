using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.Partial_extensions;
using SolnoRia.DataAccess;

namespace SolnoRia.ClientFramework.Service
{
    // The service reference's advanced speech timers: the templates of a room, and the timers of an agenda item's
    // delegates and groups, with what the client does with them.

    [DataContract(Name = "AdvancedSpeechTimerTemplate", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class AdvancedSpeechTimerTemplate : EntityObject, IDeepClone
    {
        private Guid _id;
        private string _name;
        private int _roomId;
        private bool? _isInstant;

        [DataMember]
        public ObjectState CoCoSEditState { get; set; }

        [DataMember]
        public Guid Id { get => _id; set { _id = value; RaisePropertyChanged("Id"); } }

        [DataMember]
        public string Name { get => _name; set { _name = value; RaisePropertyChanged("Name"); } }

        [DataMember]
        public int RoomId { get => _roomId; set { _roomId = value; RaisePropertyChanged("RoomId"); } }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public ObservableCollection<AdvancedDelegateSpeechTimerSettings> DelegateSpeechTimerSettings { get; set; }

        [DataMember]
        public ObservableCollection<AdvancedGroupSpeechTimerSettings> GroupSpeechTimerSettings { get; set; }

        /// <summary>
        /// The choice "use the parent agenda item's timer" that the client puts in front of a room's templates.
        /// </summary>
        public bool UseParentAdvancedSpeechTimer { get; set; }

        /// <summary>Whether the template is the one the instant speech timers of a meeting use; null where it was never set.</summary>
        [DataMember]
        public bool? IsInstant { get => _isInstant; set { _isInstant = value; RaisePropertyChanged("IsInstant"); } }

        /// <summary>A copy of the template and its settings under new ids, to be added as a template of its own.</summary>
        public IDeepClone Clone()
        {
            var serializer = new DataContractSerializer(typeof(AdvancedSpeechTimerTemplate));
            AdvancedSpeechTimerTemplate clone;
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                stream.Position = 0;
                clone = (AdvancedSpeechTimerTemplate)serializer.ReadObject(stream);
            }
            clone.Id = Guid.NewGuid();
            foreach (var settings in clone.DelegateSpeechTimerSettings ?? new ObservableCollection<AdvancedDelegateSpeechTimerSettings>())
            {
                settings.Id = Guid.NewGuid();
                settings.TemplateId = clone.Id;
            }
            foreach (var settings in clone.GroupSpeechTimerSettings ?? new ObservableCollection<AdvancedGroupSpeechTimerSettings>())
            {
                settings.Id = Guid.NewGuid();
            }
            return clone;
        }
    }

    [DataContract(Name = "AgendaSpeechTimer", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [KnownType(typeof(AgendaGroupSpeechTimer))]
    [KnownType(typeof(AgendaDelegateSpeechTimer))]
    public class AgendaSpeechTimer : EntityObject
    {
        [DataMember]
        public ObjectState CoCoSEditState { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public TimeSpan SpeechTime { get; set; }

        [DataMember]
        public TimeSpan WarningTime { get; set; }

        [DataMember]
        public bool AutoSwitchOff { get; set; }

        [DataMember]
        public bool IncludeChairman { get; set; }

        [DataMember]
        public bool CanGoNegative { get; set; }

        [DataMember]
        public bool CountDown { get; set; }

        [DataMember]
        public TimeSpan SpeechTimeUsed { get; set; }

        [DataMember]
        public TimeSpan TotalSpeechTimeUsed { get; set; }

        [DataMember]
        public bool IsRunning { get; set; }

        /// <summary>
        /// A sub agenda item that runs on its parent's timer goes on from the time used over the whole parent item.
        /// </summary>
        public void ApplyOnSubAgendaItem()
        {
            SpeechTimeUsed = TotalSpeechTimeUsed;
        }

        /// <summary>
        /// Takes over the settings and the times of another state of this timer.
        /// </summary>
        protected void ApplyTimer(AgendaSpeechTimer timer)
        {
            SpeechTime = timer.SpeechTime;
            WarningTime = timer.WarningTime;
            AutoSwitchOff = timer.AutoSwitchOff;
            IncludeChairman = timer.IncludeChairman;
            CanGoNegative = timer.CanGoNegative;
            CountDown = timer.CountDown;
            SpeechTimeUsed = timer.SpeechTimeUsed;
            TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
            IsRunning = timer.IsRunning;
        }
    }

    [DataContract(Name = "AgendaGroupSpeechTimer", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class AgendaGroupSpeechTimer : AgendaSpeechTimer
    {
        [DataMember]
        public int MeetingGroupId { get; set; }

        [DataMember]
        public bool CountForEverySpeaker { get; set; }

        [DataMember]
        public int AgendaItemId { get; set; }

        public void Apply(AgendaGroupSpeechTimer timer)
        {
            ApplyTimer(timer);
            CountForEverySpeaker = timer.CountForEverySpeaker;
        }
    }

    [DataContract(Name = "AgendaDelegateSpeechTimer", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class AgendaDelegateSpeechTimer : AgendaSpeechTimer
    {
        [DataMember]
        public int MeetingUserId { get; set; }

        [DataMember]
        public int AgendaItemId { get; set; }

        [DataMember]
        public bool ResetAfterTurnOff { get; set; }

        [DataMember]
        public bool IndicationOnWarning { get; set; }

        public void Apply(AgendaDelegateSpeechTimer timer)
        {
            ApplyTimer(timer);
            ResetAfterTurnOff = timer.ResetAfterTurnOff;
            IndicationOnWarning = timer.IndicationOnWarning;
        }
    }
}
