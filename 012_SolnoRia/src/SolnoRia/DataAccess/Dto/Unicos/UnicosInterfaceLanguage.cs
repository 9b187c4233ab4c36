/*
 * Serializable data contract carrying an integer Id and two name strings, Name and EngName, all
 * exposed as data members.
 */
using System.Runtime.Serialization;

namespace SolnoRia.DataAccess.Dto.Unicos
{
    [DataContract]
    public class UnicosInterfaceLanguage
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string EngName { get; set; }
    }
}
