using System;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    /// <summary>
    /// The meeting's own speech-time settings (the speech-time settings' known type, read and written by the room
    /// service's meeting timers).
    /// </summary>
    [Serializable]
    [DataContract(Name = "MeetingSpeechTimeSettings", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class MeetingSpeechTimeSettings : SpeechTimeSettings
    {
        [DataMember(Order = 2)]
        public bool CountForEverySpeaker { get; set; }

        [DataMember(Order = 3)]
        public System.Collections.ObjectModel.ObservableCollection<Meeting> Meetings { get; set; }
    }
}
