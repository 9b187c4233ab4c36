using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Signage.Events 
{
    /// <summary>
    /// An event that is published when the page of a shared document was changed
    /// </summary>
    [DataContract]
    public class SignageSharedDocumentPageChanged : ApplicationEvent
    {
        /// <summary>
        /// The id of the room to which the changed document is associated
        /// </summary>
        [DataMember]
        public string RoomId { get; set; }
        /// <summary>
        /// The index of the new (shown) page
        /// </summary>
        [DataMember]
        public int NewPage { get; set; }
    }
}
