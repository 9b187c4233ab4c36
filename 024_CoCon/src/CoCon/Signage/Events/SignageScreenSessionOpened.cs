using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Signage.Events 
{
    /// <summary>
    /// An event that is published when a new session for a signage screen is opened
    /// </summary>
    [DataContract]
    public class SignageScreenSessionOpened : ApplicationEvent
    {
        /// <summary>
        /// The id of the corresponding screen
        /// </summary>
        [DataMember]
        public string ScreenId { get; set; }
        /// <summary>
        /// The screen's session id
        /// </summary>
        [DataMember]
        public string SessionId { get; set; }
        /// <summary>
        /// The ip address of the client
        /// </summary>
        [DataMember]
        public string ClientIpAddress { get; set; }
    }
}
