using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Signage.Events 
{
    /// <summary>
    /// An event that is published when a screen session ended
    /// </summary>
    [DataContract]
    public class SignageScreenSessionEnded : ApplicationEvent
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
        /// True, if the session was ended by an manager
        /// </summary>
        [DataMember]
        public bool? EndedByManager { get; set; }
    }
}
