/*
 * Holds one text message for the data contract serializer: content, ID, sender, receivers and send
 * time are data members, while IsReaded and the joined Tos text live only on the client. Every
 * setter stores the value and raises PropertyChanged through RaisePropertyChanged only when it
 * differs from the stored one. The constructor supplies a fresh ID and empty sender and receiver
 * objects. Unknown incoming members are kept through ExtensionData so they can be written back
 * out.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace SolnoRia.ClientFramework.Service
{
    /// <summary>Das Objekt, in dem ein Nachrichtentext übergeben wird.</summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "Message", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute(), global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Message : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// Marked NonSerialized so binary field serialization skips it; the data contract
        /// serializer reaches the extension data through the ExtensionData property instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        /// <summary>
        /// Not a data member, so it is never sent. A new Message() starts at true, but an instance
        /// the data contract serializer builds without running the constructor starts at false.
        /// </summary>
        private bool _isReaded;
        #endregion
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContentField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Guid IDField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.ObjectModel.ObservableCollection<MessageTarget> ReceiverField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private MessageTarget SenderField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimeSentField;

        #region Construktor
        public Message()
        {
            // Each locally created message gets its own ID; a received message takes the ID from
            // the payload instead.
            ID = Guid.NewGuid();
            // Non-null defaults let callers add receivers or read Sender without null checks.
            Sender = new MessageTarget();
            Receiver = new ObservableCollection<MessageTarget>();
            // No handler can be attached yet, so setting this here raises an event nobody
            // receives.
            IsReaded = true;

        }

        #endregion Construktor


        ///<summary>Alle Adressaten einer Nachricht als String</summary>
        public string Tos
        {
            get
            {
                var strb = new StringBuilder();
                // This guard is needed because an empty list would give Substring a length of 0 -
                // 2 = -2, which throws.
                if (Receiver == null || !Receiver.Any())
                {
                    return "";
                }
                // For receivers named "A" and "B" this builds "A, B, ", and the next two lines
                // drop the trailing ", " to give "A, B".
                Receiver.ToList().ForEach(s => strb.AppendFormat("{0}, ", s.Name));
                var result = strb.ToString();
                return result.Substring(0, result.Length - 2);
            }
        }

        public bool IsReaded
        {
            get => _isReaded;
            set
            {
                // Returning early keeps bindings from being notified when the value is unchanged.
                if (_isReaded.Equals(value))
                {
                    return;
                }

                _isReaded = value;
                RaisePropertyChanged("IsReaded");
            }
        }

        #region IExtensibleDataObject Member

        /// <summary>Wird von der WCF Auto-generierten Klasse benutzt.</summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get => this.extensionDataField;
            set => this.extensionDataField = value;
        }
        #endregion

        #region INotifyPropertyChanged Member

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the event to a local means a handler removed between the null check and the
            // call cannot cause a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region propertys
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Content
        {
            get => ContentField;
            set
            {
                // This uses reference comparison, so a different string instance with the same
                // text still counts as a change and raises the event.
                if ((ReferenceEquals(ContentField, value) == false))
                {
                    this.ContentField = value;
                    this.RaisePropertyChanged("Content");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ID
        {
            get => IDField;
            set
            {
                if ((!IDField.Equals(value)))
                {
                    IDField = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.ObjectModel.ObservableCollection<MessageTarget> Receiver
        {
            get => ReceiverField;
            set
            {
                // Only replacing the whole collection raises Receiver; adding or removing items
                // does not, and Tos never raises a change of its own.
                if ((ReferenceEquals(ReceiverField, value) == false))
                {
                    this.ReceiverField = value;
                    this.RaisePropertyChanged("Receiver");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MessageTarget Sender
        {
            get => SenderField;
            set
            {
                if ((ReferenceEquals(SenderField, value) == false))
                {
                    this.SenderField = value;
                    this.RaisePropertyChanged("Sender");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeSent
        {
            get => TimeSentField;
            set
            {
                // DateTime.Equals compares ticks only, so changing just the Kind of an otherwise
                // equal time raises no event.
                if ((TimeSentField.Equals(value) == false))
                {
                    this.TimeSentField = value;
                    this.RaisePropertyChanged("TimeSent");
                }
            }
        }
        #endregion
    }
}
