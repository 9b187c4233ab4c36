namespace SolnoRia.ClientFramework.Service {
    // The reference's copies of the server's connection faults: they add nothing to Fault; only their type marks the error case.

    [System.Runtime.Serialization.DataContract(Name = "ConferenceSystemConnectionFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class ConferenceSystemConnectionFault : Fault {
    }

    [System.Runtime.Serialization.DataContract(Name = "DatabaseConnectionFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class DatabaseConnectionFault : Fault {
    }

    [System.Runtime.Serialization.DataContract(Name = "ServerConnectionFault", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia")]
    public class ServerConnectionFault : Fault {
    }
}
