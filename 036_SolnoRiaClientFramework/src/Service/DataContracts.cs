namespace SolnoRia.ClientFramework.Service
{
    using SolnoRia.DataAccess;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// User bitmap
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NameplateBitmap", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [Serializable]
    public class NameplateBitmap : EntityObject
    {
        [OptionalField()]
        private ObjectState CoCoSEditStateField;

        [OptionalField()]
        private System.Guid IdField;

        [OptionalField()]
        private int OrderField;

        [OptionalField()]
        private string BitmapPathField;

        [OptionalField()]
        private Nullable<int> UserIdField;

        [OptionalField()]
        private BinaryData BitmapDataField;

        [OptionalField()]
        private User UserField;

        private System.Windows.Media.Imaging.BitmapSource _bitmapSource;

        #region Properties

        public System.Windows.Media.Imaging.BitmapSource BitmapSource
        {
            get
            {
                return this._bitmapSource;
            }
            set
            {
                if (this._bitmapSource != null && this._bitmapSource.Equals(value) == true)
                {
                    return;
                }

                this._bitmapSource = value;
                this.RaisePropertyChanged("BitmapSource");
            }
        }
        #endregion Properties

        #region Methods

        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            if (BitmapData != null)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => UpdateBitmapSource());
            }
        }

        public void UpdateBitmapSource()
        {
            BitmapSource = CoCoSImageHelper.GetSourceForImage(CoCoSImageHelper.ImageDataType.CommitteLogo, BitmapPath, BitmapData.Data, BitmapData.Type);
        }
        #endregion Methods

        #region Data members

        /// <summary>
        /// Represents the changed state of the user bitmap.
        /// </summary>
        [DataMemberAttribute()]
        public ObjectState CoCoSEditState
        {
            get
            {
                return this.CoCoSEditStateField;
            }
            set
            {
                if ((this.CoCoSEditStateField.Equals(value) != true))
                {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }

        /// <summary>
        /// Entity ID
        /// </summary>
        [DataMemberAttribute()]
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

        /// <summary>
        /// Order
        /// </summary>
        [DataMemberAttribute()]
        public int Order
        {
            get
            {
                return this.OrderField;
            }
            set
            {
                if ((this.OrderField.Equals(value) != true))
                {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Represents a bitmap path
        /// </summary>
        [DataMemberAttribute(Order = 3)]
        public string BitmapPath
        {
            get
            {
                return this.BitmapPathField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BitmapPathField, value) != true))
                {
                    this.BitmapPathField = value;
                    this.RaisePropertyChanged("BitmapPath");
                }
            }
        }

        /// <summary>
        /// Represents a user id
        /// </summary>
        [DataMemberAttribute(Order = 4)]
        public Nullable<int> UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }

        /// <summary>
        /// User Bitmap data
        /// </summary>
        [DataMemberAttribute(Order = 5)]
        public BinaryData BitmapData
        {
            get
            {
                return this.BitmapDataField;
            }
            set
            {
                if ((this.BitmapDataField != value))
                {
                    this.BitmapDataField = value;
                    this.RaisePropertyChanged("BitmapData");
                }
            }
        }

        [DataMemberAttribute(Order = 6)]
        public User User
        {
            get
            {
                return this.UserField;
            }
            set
            {
                if ((this.UserField != value))
                {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
                }
            }
        }

        #endregion Data members
    }

    /// <summary>
    /// Informatie aboue one optional field
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "OptionalField", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [Serializable]
    public class OptionalField : EntityObject
    {
        #region Private fields

        [OptionalField()]
        private ObjectState CoCoSEditStateField;

        [OptionalField()]
        private int IdField;

        [OptionalField()]
        private int IndexField;

        [OptionalField()]
        private string KeyField;

        [OptionalField()]
        private string ValueField;

        [OptionalField()]
        private bool IsTemplateField;

        [OptionalField()]
        private User UserField;

        private bool _IsEditing;

        #endregion Private fields

        #region Properties

        public bool IsEditing
        {
            get
            {
                return this._IsEditing;
            }
            set
            {
                if (this._IsEditing == value)
                {
                    return;
                }
                this._IsEditing = value;
                this.RaisePropertyChanged("IsEditing");
            }
        }

        #endregion Properties

        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            IsEditing = false;
        }





        /// <summary>
        ///Represents ObjectState
        /// </summary>
        [DataMemberAttribute()]
        public ObjectState CoCoSEditState
        {
            get
            {
                return this.CoCoSEditStateField;
            }
            set
            {
                if ((this.CoCoSEditStateField.Equals(value) != true))
                {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }

        /// <summary>
        /// Represents ID
        /// </summary>
        [DataMemberAttribute()]
        public int Id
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

        /// <summary>
        /// Represents Index
        /// </summary>
        [DataMemberAttribute()]
        public int Index
        {
            get
            {
                return this.IndexField;
            }
            set
            {
                if ((this.IndexField.Equals(value) != true))
                {
                    this.IndexField = value;
                    this.RaisePropertyChanged("Index");
                }
            }
        }

        /// <summary>
        /// Represents key
        /// </summary>
        [DataMemberAttribute()]
        public string Key
        {
            get
            {
                return this.KeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KeyField, value) != true))
                {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }

        /// <summary>
        /// Represents Value
        /// </summary>
        [DataMemberAttribute()]
        public string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ValueField, value) != true))
                {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Represents IsTemplate
        /// </summary>
        [DataMemberAttribute(Order = 5)]
        public bool IsTemplate
        {
            get
            {
                return this.IsTemplateField;
            }
            set
            {
                if ((this.IsTemplateField.Equals(value) != true))
                {
                    this.IsTemplateField = value;
                    this.RaisePropertyChanged("IsTemplate");
                }
            }
        }

        /// <summary>
        /// Represents a User
        /// </summary>
        [DataMemberAttribute(Order = 6)]
        public User User
        {
            get
            {
                return this.UserField;
            }
            set
            {
                if ((this.UserField != value))
                {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
                }
            }
        }
    }
}
