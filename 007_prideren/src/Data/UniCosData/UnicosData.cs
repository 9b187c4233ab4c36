/*
 * Plain data holders for room, unit, routing, output DSP and voice-activity settings, each a set
 * of public lowercase auto-properties with a parameterless constructor so a serializer can create
 * and fill them. They nest: a room lists its units, a unit lists its extensions, an output routing
 * group lists its output routing entries, and the DSP and voice-activity classes hold filter
 * parameter lists. None of the constructors assigns anything, so every list or object property
 * stays null until it is set, and readers must check for null before iterating.
 */
using System.Collections.Generic;

namespace prideren.Data.UniCosData
{
    public class UnicosOutputGroupDSPSettings
    {
        public int outgain { get; set; }

        public List<UnicosFilterParameters> eq { get; set; }

        public UnicosOutputGroupDSPSettings()
        {
        }
    }

    public class UnicosOutputRoutingGroup
    {
        public int gid { get; set; }

        public string desc { get; set; }

        public bool en { get; set; }

        public int syschid { get; set; }

        public List<UnicosAudioOutputRoutingEntry> aolist { get; set; }

        public UnicosOutputRoutingGroup()
        {
        }
    }

    public class UnicosRoom
    {
        public int rid { get; set; }

        public string rdes { get; set; }

        public List<UnicosUnit> units { get; set; }

        public UnicosRoom()
        {
        }
    }

    public class UnicosSystemRoutingEntry
    {
        public int gid { get; set; }

        public int mixgain { get; set; }

        public UnicosSystemRoutingEntry()
        {
        }
    }

    public class UnicosSystemRoutingGroup
    {
        public int gid { get; set; }

        public string desc { get; set; }

        /// <summary>
        /// Holds plain integers rather than entry objects, unlike the other routing lists here.
        /// </summary>
        public List<int> aslist { get; set; }

        public UnicosSystemRoutingGroup()
        {
        }
    }

    public class UnicosUnit
    {
        public int uid { get; set; }

        public int utyp { get; set; }

        public int ds { get; set; }

        public int dit { get; set; }

        public bool dstat { get; set; }

        public int bts { get; set; }

        public int snr { get; set; }

        public int pl { get; set; }

        public List<UnicosUnitExtension> uext { get; set; }

        public UnicosUnit()
        {
        }
    }

    public class UnicosUnitExtension
    {
        public int type { get; set; }

        public List<string> bttns { get; set; }

        public UnicosUnitExtension()
        {
        }
    }

    public class UnicosVoiceActivityDetection
    {
        public bool pden { get; set; }

        public int pdto { get; set; }

        public int pdwi { get; set; }

        public int pdmax { get; set; }

        public int hold { get; set; }

        public List<UnicosFilterParameters> preq { get; set; }

        /// <summary>
        /// A single filter parameter object rather than a list like preq, and it stays null until
        /// it is assigned.
        /// </summary>
        public UnicosFilterParameters polp { get; set; }

        public UnicosVoiceActivityDetection()
        {
        }
    }
}
