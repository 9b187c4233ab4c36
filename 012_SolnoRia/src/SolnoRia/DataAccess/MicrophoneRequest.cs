/*
 * Entity Framework entity that records one microphone request in a meeting. It holds its key, time
 * stamp and meeting id, and optionally the requesting meeting user's id and a seat number. It has
 * no navigation properties, so the meeting user and seat are referenced only by id and number.
 * Mapped setters report each change to the entity's change tracking. CoCoSEditState is serialized
 * first and starts as Unchanged for each new instance.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;


namespace SolnoRia.DataAccess {
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="MicrophoneRequest")]
    [SerializableAttribute()]
    [DataContractAttribute(IsReference=true)]
    public partial class MicrophoneRequest: EntityObject, ICoCoSEntityState, INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raises this class's own PropertyChanged event, reading the handler into a local before
        /// the null check. The mapped setters below report through ReportPropertyChanged and do not
        /// call it.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if ((handler != null)) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        #region Factory Method
        /// <summary>
        /// Factory-Methode zum Erstellen von neuen MicrophoneRequest-Objekten.
        /// </summary>
        /// <param name="id">Der Wert der Eigenschaft "Id". Dieser Wert darf nicht NULL sein.</param>
        /// <param name="timeStamp">Der Wert der Eigenschaft "TimeStamp". Dieser Wert darf nicht NULL sein.</param>
        /// <param name="meetingId">Der Wert der Eigenschaft "MeetingId". Dieser Wert darf nicht NULL sein.</param>
        public static MicrophoneRequest CreateMicrophoneRequest(global::System.Int32 id, global::System.DateTime timeStamp, global::System.Int32 meetingId) {
            // The constructor runs first, so the result is marked Unchanged. The Id assignment
            // reports nothing when id is 0, because the field already holds 0, while TimeStamp and
            // MeetingId always report.
            MicrophoneRequest microphoneRequest = new MicrophoneRequest();
            microphoneRequest.Id = id;
            microphoneRequest.TimeStamp = timeStamp;
            microphoneRequest.MeetingId = meetingId;
            return microphoneRequest;
        }
        #endregion

        public MicrophoneRequest() {
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order=2)]
        public global::System.Int32 Id {
            get {
                return _Id;
            }
            set {
                // Id is the only setter here that skips reporting an unchanged value. TimeStamp,
                // MeetingUserId, MeetingId and SeatNumber report on every assignment.
                if ((_Id != value)) {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=3)]
        public global::System.DateTime TimeStamp {
            get {
                return _TimeStamp;
            }
            set {
                ReportPropertyChanging("TimeStamp");
                _TimeStamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeStamp");
                OnTimeStampChanged();
            }
        }
        private global::System.DateTime _TimeStamp;
        partial void OnTimeStampChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=4)]
        public Nullable<global::System.Int32> MeetingUserId {
            // Mapped as nullable, so a request may exist with no meeting user id.
            get {
                return _MeetingUserId;
            }
            set {
                ReportPropertyChanging("MeetingUserId");
                _MeetingUserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MeetingUserId");
                OnMeetingUserIdChanged();
            }
        }
        private Nullable<global::System.Int32> _MeetingUserId;
        partial void OnMeetingUserIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=5)]
        public global::System.Int32 MeetingId {
            get {
                return _MeetingId;
            }
            set {
                ReportPropertyChanging("MeetingId");
                _MeetingId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MeetingId");
                OnMeetingIdChanged();
            }
        }
        private global::System.Int32 _MeetingId;
        partial void OnMeetingIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=6)]
        public Nullable<global::System.Int32> SeatNumber {
            // Mapped as nullable, so a request may carry no seat number.
            get {
                return _SeatNumber;
            }
            set {
                ReportPropertyChanging("SeatNumber");
                _SeatNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SeatNumber");
                OnSeatNumberChanged();
            }
        }
        private Nullable<global::System.Int32> _SeatNumber;
        partial void OnSeatNumberChanged();

        #endregion

        #region Structural Properties
        /// <summary>
        /// Order 1 places this before Id in the serialized form. It has no EdmScalarProperty
        /// attribute, so it is not a mapped column, and changing it reports nothing to change
        /// tracking.
        /// </summary>
        [DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }
        #endregion

    }
}
