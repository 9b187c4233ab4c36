namespace SolnoRia.ClientFramework.Service
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;

#pragma warning disable CS0108
    /// <summary>
    /// Data binary
    /// </summary>
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BinaryData", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [Serializable()]
    public class BinaryData : EntityObject
    {
        [System.Runtime.Serialization.OptionalField()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;

        [System.Runtime.Serialization.OptionalField()]
        private int IdField;

        [System.Runtime.Serialization.OptionalField()]
        private byte[] DataField;

        [System.Runtime.Serialization.OptionalField()]
        private string TypeField;

        /// <summary>
        /// Constructor
        /// </summary>
        public BinaryData()
        {
            Data = new byte [0];
        }

        /// <summary>
        /// CloneToSend
        /// </summary>
        /// <returns></returns>
        public BinaryData CloneToSend()
        {
            return (BinaryData)MemberwiseClone();

        }

        [System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
        }

        /// <summary>
        /// Represents the changed state of the binary data
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.DataAccess.ObjectState CoCoSEditState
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
        /// Id of Binary Data
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public byte[] Data
        {
            get
            {
                return this.DataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataField, value) != true))
                {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TypeField, value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
    }
}
