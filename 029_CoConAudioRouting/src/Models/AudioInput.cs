using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
  /// <summary>
  /// DTO for Audio input
  /// </summary>
  [DataContract]
  public class AudioInput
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
    /// Gets or sets the type of the input.
    /// </summary>
    /// <value>
    /// The type of the input.
    /// </value>
    [DataMember]
    public AudioInputType InputType { get; set; }

    /// <summary>
    /// Gets or sets the input number.
    /// </summary>
    /// <value>
    /// The input number.
    /// </value>
    [DataMember]
    public int InputNumber { get; set; }

    /// <summary>
    /// Gets or sets the gain.
    /// </summary>
    /// <value>
    /// The gain.
    /// </value>
    [DataMember]
    public int Gain { get; set; }
  }
}
