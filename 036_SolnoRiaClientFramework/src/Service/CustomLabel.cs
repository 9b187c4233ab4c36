using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CustomLabel", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class CustomLabel : EntityObject
    {
        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private string TextField;

        [OptionalField]
        private string FontColorHexField;

        [OptionalField]
        private int RoomIdField;

        [OptionalField]
        private int IndexField;

        [DataMember]
        public ObjectState CoCoSEditState
        {
            get { return CoCoSEditStateField; }
            set
            {
                if (CoCoSEditStateField.Equals(value)) return;
                CoCoSEditStateField = value;
                RaisePropertyChanged("CoCoSEditState");
            }
        }

        [DataMember]
        public int Id
        {
            get { return IdField; }
            set
            {
                if (IdField.Equals(value)) return;
                IdField = value;
                RaisePropertyChanged("Id");
            }
        }

        [DataMember]
        public string Text
        {
            get { return TextField; }
            set
            {
                if (ReferenceEquals(TextField, value)) return;
                TextField = value;
                RaisePropertyChanged("Text");
            }
        }

        [DataMember(Order = 3)]
        public string FontColorHex
        {
            get { return FontColorHexField; }
            set
            {
                if (ReferenceEquals(FontColorHexField, value)) return;
                FontColorHexField = value;
                RaisePropertyChanged("FontColorHex");
            }
        }

        [DataMember(Order = 4)]
        public int RoomId
        {
            get { return RoomIdField; }
            set
            {
                if (RoomIdField.Equals(value)) return;
                RoomIdField = value;
                RaisePropertyChanged("RoomId");
            }
        }

        [DataMember(Order = 5)]
        public int Index
        {
            get { return IndexField; }
            set
            {
                if (IndexField.Equals(value)) return;
                IndexField = value;
                RaisePropertyChanged("Index");
            }
        }
    }
}
