/*
 * Data contract whose only serialized member is a port number.
 */
using System.Runtime.Serialization;

namespace CoCon.Framework.SystemRequirement
{
    [DataContract]
    public class SystemRequirementIssue
    {
        [DataMember]
        public int Port { get; set; }

        public SystemRequirementIssue()
        {
        }
    }
}
