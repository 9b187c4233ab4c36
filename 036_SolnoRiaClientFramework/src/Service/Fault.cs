using NLog;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Fault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    [KnownType(typeof(ConferenceUnitFault))]
    [KnownType(typeof(LinguaUnitFault))]
    [KnownType(typeof(MicUnitFault))]
    [KnownType(typeof(ChannelSelectorUnitFault))]
    [KnownType(typeof(VideoInBoxUnitFault))]
    [KnownType(typeof(VideoOutBoxUnitFault))]
    [KnownType(typeof(NetworkExtensionUnitFault))]
    [KnownType(typeof(ConferenceSystemConnectionFault))]
    [KnownType(typeof(DatabaseConnectionFault))]
    [KnownType(typeof(ServerConnectionFault))]
    [KnownType(typeof(TcastConnectionFault))]
    [KnownType(typeof(TcastStartFault))]
    [KnownType(typeof(TcastStopFault))]
    [KnownType(typeof(TestRackConnectionFault))]
    public class Fault : IExtensibleDataObject, INotifyPropertyChanged
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [OptionalField]
        private System.DateTime DateTimeOccurredField;

        [OptionalField]
        private System.DateTime DateTimeResolvedField;

        [OptionalField]
        private string DescriptionField;

        [OptionalField]
        private System.Guid IdField;

        [OptionalField]
        private FaultState StateField;

        [OptionalField]
        private FaultType TypeField;

        private string _TranslatedDescription;
        public string TranslatedDescription
        {
            get => _TranslatedDescription;
            set
            {
                if (_TranslatedDescription is not null && _TranslatedDescription.Equals(value))
                    return;
                _TranslatedDescription = value;
                this.RaisePropertyChanged("TranslatedDescription");
            }
        }
        private bool _IsLocal;
        public bool IsLocal
        {
            get => _IsLocal;
            set
            {
                if (_IsLocal.Equals(value))
                    return;
                _IsLocal = value;
                RaisePropertyChanged("IsLocal");
            }
        }

        public void ResetTranslatedDescription()
        {
            try
            {
                string translatedDescription;
                var unknownFault = new LocTextExtension("Localization:Clients:UnknownFault");
                unknownFault.ResolveLocalizedValue(out translatedDescription);

                if (this is ConferenceUnitFault)
                {
                    ConferenceUnitFault fault = this as ConferenceUnitFault;

                    if (fault.unitType == UnitType.MicUnit)
                    {
                        var conferenceMicUnitFault = new LocTextExtension("Localization:Clients:ConferenceMicUnitFault");
                        conferenceMicUnitFault.ResolveLocalizedValue(out translatedDescription);

                        translatedDescription += fault.SystemUnitId.ToString();
                        translatedDescription += ". " + fault.Description.Split('!')[1];
                    }
                    else if (fault.unitType == UnitType.LinguaUnit)
                    {
                        var conferenceInterpreterDeskUnitFault = new LocTextExtension("Localization:Clients:ConferenceInterpreterDeskUnitFault");
                        conferenceInterpreterDeskUnitFault.ResolveLocalizedValue(out translatedDescription);

                        translatedDescription += fault.SystemUnitId.ToString();
                        translatedDescription += ". " + fault.Description.Split('!')[1];
                    }
                    else if (fault.unitType == UnitType.ChannelSelectorUnit)
                    {
                        var conferenceChannelSelectorUnitFault = new LocTextExtension("Localization:Clients:ConferenceChannelSelectorUnitFault");
                        conferenceChannelSelectorUnitFault.ResolveLocalizedValue(out translatedDescription);

                        translatedDescription += fault.SystemUnitId.ToString();
                        translatedDescription += ". " + fault.Description.Split('!')[1];
                    }
                    else if (fault.unitType == UnitType.VideoInBoxUnit)
                    {
                        var conferenceVideoInBoxUnitFault = new LocTextExtension("Localization:Clients:ConferenceVideoInBoxUnitFault");
                        conferenceVideoInBoxUnitFault.ResolveLocalizedValue(out translatedDescription);

                        translatedDescription += fault.SystemUnitId.ToString();
                        translatedDescription += ". " + fault.Description.Split('!')[1];
                    }
                    else if (fault.unitType == UnitType.VideoOutBoxUnit)
                    {
                        var conferenceVideoOutBoxUnitFault = new LocTextExtension("Localization:Clients:ConferenceVideoOutBoxUnitFault");
                        conferenceVideoOutBoxUnitFault.ResolveLocalizedValue(out translatedDescription);

                        translatedDescription += fault.SystemUnitId.ToString();
                        translatedDescription += ". " + fault.Description.Split('!')[1];
                    }
                    else if (fault.unitType == UnitType.VoteUnit)
                    {
                        var conferenceVoteUnitFault = new LocTextExtension("Localization:Clients:ConferenceVoteUnitFault");
                        conferenceVoteUnitFault.ResolveLocalizedValue(out translatedDescription);

                        translatedDescription += fault.SystemUnitId.ToString();
                    }
                    else if (fault.unitType == UnitType.NetworkExtensionUnit)
                    {
                        var conferenceNetworkExtensionUnitFault = new LocTextExtension("Localization:Clients:ConferenceNetworkExtensionUnitFault");
                        conferenceNetworkExtensionUnitFault.ResolveLocalizedValue(out translatedDescription);

                        translatedDescription += fault.SystemUnitId.ToString();
                        translatedDescription += ". " + fault.Description.Split('!')[1];
                    }
                }
                else if (this is DatabaseConnectionFault)
                {
                    var databaseConnectionFault = new LocTextExtension("Localization:Clients:DatabaseConnectionFault");
                    databaseConnectionFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is ConferenceSystemConnectionFault)
                {
                    var conferenceSystemConnectionFault = new LocTextExtension("Localization:Clients:ConferenceSystemConnectionFault");
                    conferenceSystemConnectionFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is ServerConnectionFault)
                {
                    var serverConnectionFault = new LocTextExtension("Localization:Clients:ServerConnectionFault");
                    serverConnectionFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is TcastConnectionFault)
                {
                    var TcastConnectionFault = new LocTextExtension("Localization:Clients:TcastConnectionFault");
                    TcastConnectionFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is TestRackConnectionFault)
                {
                    var testRackConnectionFault = new LocTextExtension("Localization:Clients:TestRackConnectionFault");
                    testRackConnectionFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is TestRackSerialUnknownFault)
                {
                    var testRackSerialUnknownFault = new LocTextExtension("Localization:Clients:TestRackSerialUnknownFault");
                    testRackSerialUnknownFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is TestRackSerialInvalidFault)
                {
                    var testRackSerialInvalidFault = new LocTextExtension("Localization:Clients:TestRackSerialInvalidFault");
                    testRackSerialInvalidFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is TestRackCalibrationInvalidFault)
                {
                    var testRackCalibrationFault = new LocTextExtension("Localization:Clients:TestRackCalibrationFault");
                    testRackCalibrationFault.ResolveLocalizedValue(out translatedDescription);
                }
                else if (this is CoconServiceConnectionFault)
                {
                    var CoconServiceConnectionFault = new LocTextExtension("Localization:Clients:CoconServiceConnectionFault");
                    CoconServiceConnectionFault.ResolveLocalizedValue(out translatedDescription);
                }

                TranslatedDescription = translatedDescription;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTimeOccurred
        {
            get
            {
                return this.DateTimeOccurredField;
            }
            set
            {
                if ((this.DateTimeOccurredField.Equals(value) != true))
                {
                    this.DateTimeOccurredField = value;
                    this.RaisePropertyChanged("DateTimeOccurred");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTimeResolved
        {
            get
            {
                return this.DateTimeResolvedField;
            }
            set
            {
                if ((this.DateTimeResolvedField.Equals(value) != true))
                {
                    this.DateTimeResolvedField = value;
                    this.RaisePropertyChanged("DateTimeResolved");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.FaultState State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                if ((this.StateField.Equals(value) != true))
                {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.FaultType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((this.TypeField.Equals(value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
