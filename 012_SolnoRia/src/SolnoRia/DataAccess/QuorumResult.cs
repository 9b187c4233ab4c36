/*
 * Records one quorum check as an Entity Framework entity: a key, whether the quorum was reached, a
 * total and a presence count. The three result values are independent stored fields. Nothing here
 * derives IsReached from Total and Presence or checks that Presence is not larger than Total, so
 * CreateQuorumResult(1, true, 50, 30) stores exactly those numbers. Each setter reports the change
 * to the change tracker around the write, and only the key setter skips unchanged values.
 */
namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="QuorumResult")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class QuorumResult : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the event into a local first keeps a concurrent unsubscribe from making the
            // call hit null.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new QuorumResult object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isReached">Initial value of the IsReached property.</param>
        /// <param name="total">Initial value of the Total property.</param>
        /// <param name="presence">Initial value of the Presence property.</param>
        public static QuorumResult CreateQuorumResult(global::System.Int32 id, global::System.Boolean isReached, global::System.Int32 total, global::System.Int32 presence)
        {
            // The constructor sets CoCoSEditState to Unchanged before the factory assigns the four
            // values through their setters.
            QuorumResult quorumResult = new QuorumResult();
            quorumResult.Id = id;
            quorumResult.IsReached = isReached;
            // Total and Presence are copied as given, so zero or negative counts are stored
            // unchanged.
            quorumResult.Total = total;
            quorumResult.Presence = presence;
            return quorumResult;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// CoCoS Edit State
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ObjectState CoCoSEditState
        {
            // This is not mapped by the model and not change-tracked; it is serialized through the
            // data contract only.
            get;
            set;
        }

        /// <summary>
        /// Trivial Constructor
        /// </summary>
        public QuorumResult()
        {
            // Each new result starts Unchanged, and callers must change the state themselves to
            // mark it as new or edited.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // An unchanged key produces no reports, so reassigning the same Id leaves the
                // tracker untouched.
                if (_Id != value)
                {
                    // The tracker is told before the write, while the old key is still readable,
                    // and again after it.
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Boolean IsReached
        {
            get
            {
                return _IsReached;
            }
            set
            {
                // Without an equality check, setting the same flag again still reports a change.
                ReportPropertyChanging("IsReached");
                _IsReached = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsReached");
            }
        }
        private global::System.Boolean _IsReached;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.Int32 Total
        {
            get
            {
                return _Total;
            }
            set
            {
                // Total is stored as given and is not compared with Presence.
                ReportPropertyChanging("Total");
                _Total = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Total");
            }
        }
        private global::System.Int32 _Total;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public global::System.Int32 Presence
        {
            get
            {
                return _Presence;
            }
            set
            {
                // Presence is written without any bound, so a value larger than Total is kept.
                ReportPropertyChanging("Presence");
                _Presence = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Presence");
            }
        }
        private global::System.Int32 _Presence;

        #endregion
    }
}
