using System;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
    /// <summary>A seat's microphone unit; whether it can vote comes from its capabilities, as for every unit.</summary>
    [Serializable]
    [DataContract(Name = "MicrophoneUnit", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class MicrophoneUnit : Unit
    {
    }
}
