namespace SolnoRia.ClientFramework.Service
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;

#pragma warning disable CS0108

    /// <summary>
    /// Contains information on doccontrl.
    /// </summary>
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentsControl", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia")]
    [Serializable()]
    public class DocumentsControl : ScreenControlOptions
    {
        [System.Runtime.Serialization.OptionalField()]
        private bool barField;

        [System.Runtime.Serialization.OptionalField()]
        private string docField;

        [System.Runtime.Serialization.OptionalField()]
        private bool docfsField;

        [System.Runtime.Serialization.OptionalField()]
        private bool lckField;

        [System.Runtime.Serialization.OptionalField()]
        private int pageField;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DocumentsControl() : base()
        {
            this.bar = true;
        }



        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bar
        {
            get
            {
                return this.barField;
            }
            set
            {
                if ((this.barField.Equals(value) != true))
                {
                    this.barField = value;
                    this.RaisePropertyChanged("bar");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string doc
        {
            get
            {
                return this.docField;
            }
            set
            {
                if ((object.ReferenceEquals(this.docField, value) != true))
                {
                    this.docField = value;
                    this.RaisePropertyChanged("doc");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool docfs
        {
            get
            {
                return this.docfsField;
            }
            set
            {
                if ((this.docfsField.Equals(value) != true))
                {
                    this.docfsField = value;
                    this.RaisePropertyChanged("docfs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool lck
        {
            get
            {
                return this.lckField;
            }
            set
            {
                if ((this.lckField.Equals(value) != true))
                {
                    this.lckField = value;
                    this.RaisePropertyChanged("lck");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int page
        {
            get
            {
                return this.pageField;
            }
            set
            {
                if ((this.pageField.Equals(value) != true))
                {
                    this.pageField = value;
                    this.RaisePropertyChanged("page");
                }
            }
        }
    }
}
