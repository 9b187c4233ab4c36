using System.Runtime.Serialization;

namespace SolnoRia
{
    /// <summary>
    /// Class for storing the microphone state and settings
    /// </summary>
    [DataContract]
    public class Microphone
    {
        /// <summary>
        /// ID of the microphone
        /// </summary>
        [DataMember]
        public uint ID { get; set; }

        /// <summary>
        /// State of the microphone
        /// </summary>
        [DataMember]
        public MicrophoneState State { get; set; }

        /// <summary>
        /// State if microphone can be already part of the disccusion queue
        /// </summary>
        [DataMember]
        public bool isInMute { get; set; }

        /// <summary>
        /// If microphone is disabled this value is true (localy to client only!)
        /// </summary>
        [DataMember]
        public bool isDisabled { get; set; }

        /// <summary>
        /// Priority of the microphone in the discussion queue
        /// </summary>
        [DataMember]
        public int priority { get; set; }

        /// <summary>
        /// Timeout (after mute is activated) before it is deactivated (in seconds)
        /// </summary>
        [DataMember]
        public int activationTimeout { get; set; } 
    }    
}
