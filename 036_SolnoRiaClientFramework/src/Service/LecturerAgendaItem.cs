namespace SolnoRia.ClientFramework.Service {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LecturerAgendaItem", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class LecturerAgendaItem : AgendaItem {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> UsersField;

        public LecturerAgendaItem() {
            this.Type = "Lecturer";
        }

        [System.Runtime.Serialization.OnDeserialized()]
        public void OnDeserialized(StreamingContext context) {
            this.Type = "Lecturer";
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> Users {
            get {
                return this.UsersField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersField, value) != true)) {
                    this.UsersField = value;
                    this.RaisePropertyChanged("Users");
                }
            }
        }
    }
}
