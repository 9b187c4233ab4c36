using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Signage.Events 
{
    /// <summary>
    /// An event that is published when the default signage language in a room was changed
    /// </summary>
    [DataContract]
    public class DefaultSignageLanguageChanged : ApplicationEvent
    {
        /// <summary>
        /// The id of the room for which the default language was changed
        /// </summary>
        [DataMember]
        public string RoomId { get; set; }
        /// <summary>
        /// The new default language
        /// </summary>
        [DataMember]
        public string Language { get; set; }
    }
}
