using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Signage.Events 
{
    /// <summary>
    /// An event that is published when a signage screen's layout was changed
    /// </summary>
    [DataContract]
    public class SignageScreenLayoutChanged : ApplicationEvent
    {
        /// <summary>
        /// The id of the screen
        /// </summary>
        [DataMember]
        public string ScreenId { get; set; }
        /// <summary>
        /// The id of the new layout
        /// </summary>
        [DataMember]
        public string LayoutId { get; set; }
    }
}
