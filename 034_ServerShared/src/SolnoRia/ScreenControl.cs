/*
 * A data contract telling clients whether one screen is locked, navigated to or hidden, together
 * with an Option value.
 */
using System.Runtime.Serialization;
namespace SolnoRia
{
    [DataContract]
    public class ScreenControl
    {
        [DataMember]
        public CoConScreen Screen { get; set; }

        [DataMember]
        public bool IsLocked { get; set; }

        [DataMember]
        public bool IsGoTo { get; set; }

        [DataMember]
        public bool IsHide { get; set; }

        [DataMember]
        public ScreenControlOptions Option { get; set; }

        public ScreenControl()
        {
        }

        /// <summary>
        /// Sets the three flags to false explicitly, which matches their defaults. Option keeps its
        /// default value.
        /// </summary>
        public ScreenControl(CoConScreen screen)
        {
            Screen = screen;
            IsGoTo = false;
            IsLocked = false;
            IsHide = false;
        }

    }
}
