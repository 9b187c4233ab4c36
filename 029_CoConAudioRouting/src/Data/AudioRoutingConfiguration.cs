/*
 * Plain property bags for an audio routing configuration, with underscore property names, unlike
 * the Models types. A configuration holds input groups of seat inputs, then channels, then output
 * groups of seat outputs. Each channel node carries a state string, a lock flag, a gain and a
 * group name, and each channel lists the output group names it feeds. The smaller types describe a
 * configuration by id, or pair a node with a system channel name.
 */
using System.Collections.Generic;

namespace CoCon.AudioRouting.Data
{
    public class AudioRoutingInput
    {
        public int Seat_id { get; set; }

        public string Type { get; set; }

        public int Offset { get; set; }

        public int Gain { get; set; }
    }

    public class AudioRoutingInputGroup
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public List<AudioRoutingInput> Inputs { get; set; }
    }

    public class AudioRoutingNode
    {
        public string State { get; set; }

        public bool Lock { get; set; }

        public int Gain { get; set; }

        public string Grp { get; set; }
    }

    public class Channel
    {
        public string Name { get; set; }

        public bool Is_lang { get; set; }

        public List<AudioRoutingNode> Nodes { get; set; }

        public List<string> Out_grps { get; set; }
    }

    public class AudioRoutingOutput
    {
        public int Seat_id { get; set; }

        public string Type { get; set; }

        public int Offset { get; set; }

        public int Gain { get; set; }
    }

    public class AudioRoutingOutputGroup
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public List<AudioRoutingOutput> Outputs { get; set; }
    }

    public class AudioRoutingConfiguration
    {
        public int Id{ get; set; }

        public string Name { get; set; }

        public string Description{ get; set; }

        public bool Predefined{ get; set; }

        public bool Locked { get; set; }

        public bool Multiple_floors { get; set; }

        public bool Interpreter_floor { get; set; }

        public List<AudioRoutingInputGroup> Inp_grps { get; set; }

        public List<Channel> Channels { get; set; }

        public List<AudioRoutingOutputGroup> Out_grps { get; set; }
    }

    public class AudioRoutingDescription
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool Predefined { get; set; }

        /// <summary>
        /// Equality rests on Id alone, so two descriptions with Id 4 but different names or
        /// descriptions compare equal; null or an object of another type gives false.
        /// </summary>
        public override bool Equals (object obj)
        {
            AudioRoutingDescription c = obj as AudioRoutingDescription;
            if (c == null)
            {
                return false;
            }

            return this.Id == c.Id;
        }

        /// <summary>
        /// Hashes Id only, matching Equals, so sets and dictionary keys collapse descriptions that
        /// share an Id.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    public class AudioRoutingInputSpecifierList
    {
        public string Name { get; set; }

        public List<AudioRoutingInput> Inputs { get; set; }
    }

    /// <summary>
    /// Couples one node with the name of its system channel, a single node rather than a whole
    /// channel list.
    /// </summary>
    public class AudioRoutingNodeSpecifier
    {
        public string System_channel { get; set; }

        public AudioRoutingNode Node { get; set; }
    }

    public class AudioRoutingOutputSpecifierList
    {
        public string Name { get; set; }

        public List<AudioRoutingOutput> Outputs { get; set; }
    }
}
