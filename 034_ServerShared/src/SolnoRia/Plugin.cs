using System.Runtime.Serialization;

namespace SolnoRia
{
    /// <summary>
    /// Describes a Plugin and provides support for serialization
    /// </summary>
    [DataContract]
    public class Plugin
    {
        /// <summary>
        /// Plugin-Id
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Plugin-Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Plugin-Description
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Parameters to create Plugin-Instance
        /// </summary>
        [DataMember]
        public SystemRouterPluginParameters Parameters { get; set; }

        /// <summary>
        /// Indicates if this Plugin instance should be loaded and started or not
        /// </summary>
        [DataMember]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Holds the actual Plugin object, but isn't be serialized to ensure that only the properties are transferred between client and server and not the whole Plugin assembly
        /// </summary>
        public object PluginObject { get; set; }
    }
}
