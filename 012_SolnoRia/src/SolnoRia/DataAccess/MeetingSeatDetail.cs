/*
 * Holds one seat's sensitivity offset for one meeting as an Entity Framework EntityObject keyed by
 * Id, with SeatNumber and MeetingId kept as plain integer columns rather than navigation
 * properties. Each setter wraps its field write in ReportPropertyChanging and
 * ReportPropertyChanged so an attached object context records the change. CoCoSEditState is an
 * unmapped flag that travels with the entity in DataContract serialization ahead of the mapped
 * columns. The factory fills the object through those same setters.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// The sensitivity offset of one seat, kept for one meeting.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="MeetingSeatDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MeetingSeatDetail : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new MeetingSeatDetail object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="seatNumber">Initial value of the SeatNumber property.</param>
        /// <param name="meetingId">Initial value of the MeetingId property.</param>
        /// <param name="sensitivityOffset">Initial value of the SensitivityOffset property.</param>
        public static MeetingSeatDetail CreateMeetingSeatDetail(int id, int seatNumber, int meetingId, int sensitivityOffset)
        {
            // Every value goes through its setter, so notifications run here too. With id 0 the Id
            // setter sees no difference from the field's default and reports nothing:
            // CreateMeetingSeatDetail(0, 12, 7, -3) notifies only SeatNumber, MeetingId and
            // SensitivityOffset.
            MeetingSeatDetail meetingSeatDetail = new MeetingSeatDetail();
            meetingSeatDetail.Id = id;
            meetingSeatDetail.SeatNumber = seatNumber;
            meetingSeatDetail.MeetingId = meetingId;
            meetingSeatDetail.SensitivityOffset = sensitivityOffset;
            return meetingSeatDetail;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied into a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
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
                // Id is the entity key, and Object Services rejects a key change on an attached
                // entity inside ReportPropertyChanging. The equality check lets the same key be
                // assigned again without reaching that path or raising any notification.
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
        public int SeatNumber
        {
            get
            {
                return _SeatNumber;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so assigning the current seat
                // number still reports a change to the tracker. MeetingId and SensitivityOffset
                // behave the same way.
                this.ReportPropertyChanging("SeatNumber");
                _SeatNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SeatNumber");
            }
        }
        private int _SeatNumber;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public int SensitivityOffset
        {
            get
            {
                return _SensitivityOffset;
            }
            set
            {
                this.ReportPropertyChanging("SensitivityOffset");
                _SensitivityOffset = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SensitivityOffset");
            }
        }
        private int _SensitivityOffset;

        #endregion

        /// <summary>
        /// Order 1 places the edit state before every mapped column in the data contract (Id is 2).
        /// It carries no Edm attribute, so the object context neither loads nor saves it.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public MeetingSeatDetail()
        {
            // DataContractSerializer does not run constructors, so this default only applies to
            // objects built in code. A deserialized instance keeps whatever state was sent.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
