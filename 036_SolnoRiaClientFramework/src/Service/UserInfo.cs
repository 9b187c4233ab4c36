using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UserInfo", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class UserInfo : IExtensibleDataObject, INotifyPropertyChanged
    {
        private int _VotingOptionId;
        private string _VotingColor;
        private string _VotingChoiceSymbol;
        private string _Groups;
        private string _VoteChoiceString;
        private string _DelegateTitle;
        private string _VotingOptionDescription;
        private bool _Quorum;
        private bool _IsPresent;

        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private int? AuthorizedMeetingDelegateIdField;
        [OptionalField]
        private int? AuthorizedUserIdField;
        [OptionalField]
        private int IDField;
        [OptionalField]
        private bool IsAuthorityVoteField;
        [OptionalField]
        private int MeetingDelegateIdField;
        [OptionalField]
        private string NameField;
        [OptionalField]
        private int SystemUnitIdField;
        [OptionalField]
        private AuthorityRegistrationType TypeField;
        [OptionalField]
        private bool VotingRightField;
        [OptionalField]
        private double WeightField;

        public int VotingOptionId
        {
            get { return _VotingOptionId; }
            set
            {
                if (_VotingOptionId == value) return;
                _VotingOptionId = value;
                RaisePropertyChanged("VotingOptionId");
            }
        }

        public string VotingColor
        {
            get { return _VotingColor; }
            set
            {
                if (_VotingColor != null && _VotingColor.Equals(value)) return;
                _VotingColor = value;
                RaisePropertyChanged("VotingColor");
            }
        }

        public string VotingChoiceSymbol
        {
            get { return _VotingChoiceSymbol; }
            set
            {
                if (_VotingChoiceSymbol != null && _VotingChoiceSymbol.Equals(value)) return;
                _VotingChoiceSymbol = value;
                RaisePropertyChanged("VotingChoiceSymbol");
            }
        }

        public string Groups
        {
            get { return _Groups; }
            set
            {
                if (_Groups != null && _Groups.Equals(value)) return;
                _Groups = value;
                RaisePropertyChanged("Groups");
            }
        }

        public string VoteChoiceString
        {
            get { return _VoteChoiceString; }
            set
            {
                if (_VoteChoiceString != null && _VoteChoiceString.Equals(value)) return;
                _VoteChoiceString = value;
                RaisePropertyChanged("VoteChoiceString");
            }
        }

        public string DelegateTitle
        {
            get { return _DelegateTitle; }
            set
            {
                if (_DelegateTitle != null && _DelegateTitle.Equals(value)) return;
                _DelegateTitle = value;
                RaisePropertyChanged("DelegateTitle");
            }
        }



        public string VotingOptionDescription
        {
            get { return _VotingOptionDescription; }
            set
            {
                if (_VotingOptionDescription != null && _VotingOptionDescription.Equals(value)) return;
                _VotingOptionDescription = value;
                RaisePropertyChanged("VotingOptionDescription");
            }
        }

        public bool Quorum
        {
            get { return _Quorum; }
            set
            {
                if (_Quorum == value) return;
                _Quorum = value;
                RaisePropertyChanged("Quorum");
            }
        }

        public bool IsPresent
        {
            get { return _IsPresent; }
            set
            {
                if (_IsPresent == value) return;
                _IsPresent = value;
                RaisePropertyChanged("IsPresent");
            }
        }

        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int? AuthorizedMeetingDelegateId
        {
            get { return AuthorizedMeetingDelegateIdField; }
            set
            {
                if (!AuthorizedMeetingDelegateIdField.Equals(value))
                {
                    AuthorizedMeetingDelegateIdField = value;
                    RaisePropertyChanged("AuthorizedMeetingDelegateId");
                }
            }
        }

        [DataMember]
        public int? AuthorizedUserId
        {
            get { return AuthorizedUserIdField; }
            set
            {
                if (!AuthorizedUserIdField.Equals(value))
                {
                    AuthorizedUserIdField = value;
                    RaisePropertyChanged("AuthorizedUserId");
                }
            }
        }

        [DataMember]
        public int ID
        {
            get { return IDField; }
            set
            {
                if (!IDField.Equals(value))
                {
                    IDField = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        [DataMember]
        public bool IsAuthorityVote
        {
            get { return IsAuthorityVoteField; }
            set
            {
                if (!IsAuthorityVoteField.Equals(value))
                {
                    IsAuthorityVoteField = value;
                    RaisePropertyChanged("IsAuthorityVote");
                }
            }
        }

        [DataMember]
        public int MeetingDelegateId
        {
            get { return MeetingDelegateIdField; }
            set
            {
                if (!MeetingDelegateIdField.Equals(value))
                {
                    MeetingDelegateIdField = value;
                    RaisePropertyChanged("MeetingDelegateId");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if (!ReferenceEquals(NameField, value))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public int SystemUnitId
        {
            get { return SystemUnitIdField; }
            set
            {
                if (!SystemUnitIdField.Equals(value))
                {
                    SystemUnitIdField = value;
                    RaisePropertyChanged("SystemUnitId");
                }
            }
        }

        [DataMember]
        public AuthorityRegistrationType Type
        {
            get { return TypeField; }
            set
            {
                if (!TypeField.Equals(value))
                {
                    TypeField = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        [DataMember]
        public bool VotingRight
        {
            get { return VotingRightField; }
            set
            {
                if (!VotingRightField.Equals(value))
                {
                    VotingRightField = value;
                    RaisePropertyChanged("VotingRight");
                }
            }
        }

        [DataMember]
        public double Weight
        {
            get { return WeightField; }
            set
            {
                if (!WeightField.Equals(value))
                {
                    WeightField = value;
                    RaisePropertyChanged("Weight");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
