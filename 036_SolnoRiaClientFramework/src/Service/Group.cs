/*
 * Carries a delegate group between the service and the client, together with its users and meeting
 * groups. Only Name and ColorBrush raise PropertyChanged, so bindings on the other properties see
 * no later change. ColorBrush is not a data member, so after deserialization it stays null until
 * SetColorBrush is called once Color is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using SolnoRia.DataAccess;

namespace SolnoRia.ClientFramework.Service
{
    /// <summary>
    /// The service reference's delegate group, with its members.
    /// </summary>
    [DataContract(Name = "Group", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class Group : EntityObject
    {
        private string _name;

        [DataMember]
        public ObjectState CoCoSEditState { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Color { get; set; }

        [DataMember]
        public string Name { get => _name; set { _name = value; RaisePropertyChanged("Name"); } }

        [DataMember]
        public DateTime ActiveFrom { get; set; }

        [DataMember]
        public DateTime? ActiveUntil { get; set; }

        [DataMember]
        public bool? VotingRight { get; set; }

        [DataMember]
        public double? VotingWeight { get; set; }

        /// <summary>
        /// The initializer runs only for groups made with new. DataContractSerializer builds
        /// objects without running constructors, so a message without Users leaves this null.
        /// </summary>
        [DataMember]
        public ObservableCollection<User> Users { get; set; } = new ObservableCollection<User>();

        [DataMember(Order = 10)]
        public ObservableCollection<MeetingGroup> MeetingGroups { get; set; } = new ObservableCollection<MeetingGroup>();

        /// <summary>The group's colour as a brush, for the seats; SetColorBrush makes it from Color.</summary>
        public System.Windows.Media.Brush ColorBrush { get; private set; }

        public void SetColorBrush()
        {
            ColorBrush = CoCoSImageHelper.ConvertStringToBrush(Color);
            // The private auto setter raises nothing, so the event is raised here for views bound
            // to ColorBrush.
            RaisePropertyChanged(nameof(ColorBrush));
        }
    }
}
