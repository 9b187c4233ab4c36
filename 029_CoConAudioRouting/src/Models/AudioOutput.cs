using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
  /// <summary>
  /// DTO for Audio output
  /// </summary>
  [DataContract]
  public class AudioOutput
  {
    /// <summary>
    /// Gets or sets the node id.
    /// </summary>
    /// <value>
    /// The node id.
    /// </value>
    [DataMember]
    public int NodeId { get; set; }

    /// <summary>
    /// Gets or sets the type of the output.
    /// </summary>
    /// <value>
    /// The type of the output.
    /// </value>
    [DataMember]
    public AudioOutputType OutputType { get; set; }

    /// <summary>
    /// Gets or sets the output number.
    /// </summary>
    /// <value>
    /// The output number.
    /// </value>
    [DataMember]
    public int OutputNumber { get; set; }
  }
}
