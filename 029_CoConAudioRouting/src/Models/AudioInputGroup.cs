using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
  /// <summary>
  /// DTO for Audio input group
  /// </summary>
  [DataContract]
  public class AudioInputGroup
  {
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    [DataMember]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>
    /// The type.
    /// </value>
    [DataMember]
    public AudioInputGroupType Type { get; set; }
    
    /// <summary>
    /// Gets or sets the inputs.
    /// </summary>
    /// <value>
    /// The inputs.
    /// </value>
    [DataMember]
    public List<AudioInput> Inputs { get; set; }
  }
}
