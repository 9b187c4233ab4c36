/*
 * Records one delegate logout as an Entity Framework entity, linked to a meeting through
 * MeetingId, with an optional meeting user and seat number. Scalar setters surround each write
 * with ReportPropertyChanging and ReportPropertyChanged so the context tracks it; the Id setter
 * reports only a real change. CreateDelegateLogoutBehavior fills the four required columns and
 * leaves the nullable ones null. The constructor sets CoCoSEditState to Unchanged, and that state
 * is serialized ahead of the columns in the WCF contract.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A delegate logging out at a seat during a meeting, and how.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="DelegateLogoutBehavior")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DelegateLogoutBehavior : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new DelegateLogoutBehavior object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="timeStamp">Initial value of the TimeStamp property.</param>
        /// <param name="meetingId">Initial value of the MeetingId property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        public static DelegateLogoutBehavior CreateDelegateLogoutBehavior(int id, System.DateTime timeStamp, int meetingId, int type)
        {
            // Example: CreateDelegateLogoutBehavior(0, now, 8, 2) returns Id 0 with no key change
            // reported, TimeStamp now, MeetingId 8 and Type 2. MeetingUserId and SeatNumber are
            // null.
            DelegateLogoutBehavior delegateLogoutBehavior = new DelegateLogoutBehavior();
            delegateLogoutBehavior.Id = id;
            delegateLogoutBehavior.TimeStamp = timeStamp;
            delegateLogoutBehavior.MeetingId = meetingId;
            delegateLogoutBehavior.Type = type;
            return delegateLogoutBehavior;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the event to a local before testing it keeps a concurrent removal of the
            // last subscriber from turning the call into a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The key is only reported as changing when the new value differs. Assigning 0 to
                // a fresh object, whose field already holds 0, reports nothing.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 3)]
        public System.DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                // TimeStamp cannot be null; without an assignment it stays at DateTime.MinValue.
                this.ReportPropertyChanging("TimeStamp");
                _TimeStamp = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TimeStamp");
            }
        }
        private System.DateTime _TimeStamp;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public Nullable<int> MeetingUserId
        {
            get
            {
                return _MeetingUserId;
            }
            set
            {
                // MeetingUserId may be null. Like the other non-key setters, this one reports a
                // change on every assignment, even when the value is the same.
                this.ReportPropertyChanging("MeetingUserId");
                _MeetingUserId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingUserId");
            }
        }
        private Nullable<int> _MeetingUserId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public int MeetingId
        {
            get
            {
                return _MeetingId;
            }
            set
            {
                this.ReportPropertyChanging("MeetingId");
                _MeetingId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingId");
            }
        }
        private int _MeetingId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public Nullable<int> SeatNumber
        {
            get
            {
                return _SeatNumber;
            }
            set
            {
                // A null SeatNumber means no seat is recorded; any int is otherwise accepted
                // without a range check.
                this.ReportPropertyChanging("SeatNumber");
                _SeatNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SeatNumber");
            }
        }
        private Nullable<int> _SeatNumber;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 7)]
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                // Type is stored as given; SetValidValue does not constrain an int.
                this.ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Type");
            }
        }
        private int _Type;

        #endregion

        /// <summary>
        /// Order 1 makes the edit state the first member in the data contract. It has no
        /// EdmScalarProperty attribute, so it is not a mapped column.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public DelegateLogoutBehavior()
        {
            // Only code-built instances pass through here. Deserialization by
            // DataContractSerializer does not call constructors and takes CoCoSEditState from the
            // message.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
