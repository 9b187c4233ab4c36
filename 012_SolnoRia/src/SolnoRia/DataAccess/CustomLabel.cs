/*
 * Holds one label row as an Entity Framework entity. Each mapped property setter reports the
 * change to the entity's change tracker before and after storing the checked value. When the
 * object is serialized, the DataMember orders put the edit state first, then Id, Text,
 * FontColorHex, RoomId and Index. The edit state is kept apart from the mapped columns and starts
 * as Unchanged on every new instance.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A text label with its font colour at a position (Index) of a room.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="CustomLabel")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CustomLabel : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new CustomLabel object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="text">Initial value of the Text property.</param>
        /// <param name="fontColorHex">Initial value of the FontColorHex property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        /// <param name="index">Initial value of the Index property.</param>
        public static CustomLabel CreateCustomLabel(int id, string text, string fontColorHex, int roomId, int index)
        {
            // Goes through the constructor, so the label starts Unchanged, and then through each
            // setter; a null text or fontColorHex is refused there.
            CustomLabel customLabel = new CustomLabel();
            // A new object's Id is already 0, so an id of 0 skips the change report, while for
            // example 7 reports a change from 0 to 7.
            customLabel.Id = id;
            customLabel.Text = text;
            customLabel.FontColorHex = fontColorHex;
            customLabel.RoomId = roomId;
            customLabel.Index = index;
            return customLabel;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local first, so a subscriber leaving between the null check and
        /// the call cannot make it null.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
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
                // Setting the key to its current value does nothing, so no change is reported for
                // an unchanged key.
                if (_Id != value)
                {
                    // Changing comes before the assignment and Changed after it, so the tracker
                    // sees the old value and then the new one.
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
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                this.ReportPropertyChanging("Text");
                // With false, SetValidValue refuses null, matching IsNullable=false; a non-null
                // string is stored as given.
                _Text = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Text");
            }
        }
        private string _Text;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public string FontColorHex
        {
            get
            {
                return _FontColorHex;
            }
            set
            {
                this.ReportPropertyChanging("FontColorHex");
                _FontColorHex = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("FontColorHex");
            }
        }
        private string _FontColorHex;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public int RoomId
        {
            get
            {
                return _RoomId;
            }
            set
            {
                this.ReportPropertyChanging("RoomId");
                // There is no equality guard here, so assigning RoomId or Index its current value
                // still reports a change.
                _RoomId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RoomId");
            }
        }
        private int _RoomId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 6)]
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                this.ReportPropertyChanging("Index");
                _Index = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Index");
            }
        }
        private int _Index;

        #endregion

        /// <summary>
        /// Carries no EdmScalarPropertyAttribute, so it is not a mapped column; it is only
        /// serialized, at Order 1, ahead of Id.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public CustomLabel()
        {
            // New labels, including those from CreateCustomLabel, start as Unchanged.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
