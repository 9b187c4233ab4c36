/*
 * A data contract saying whether a given screen tab is shown. The empty constructor leaves Screen
 * at its default and Show false.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class CoConTabConfiguration
    {
        [DataMember]
        public CoConScreen Screen { get; set; }

        [DataMember]
        public bool Show { get; set; }

        public CoConTabConfiguration()
        {
        }

        public CoConTabConfiguration(CoConScreen screen, Boolean show)
        {
            Screen = screen;
            Show = show;
        }
    }
}
