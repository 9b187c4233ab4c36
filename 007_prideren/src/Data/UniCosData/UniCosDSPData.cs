using System.Collections.Generic;

namespace prideren.Data.UniCosData
{
    #region data struct classes

    /// <summary>
    /// Represents a UniCos Audio Input Dynamics Processor.
    /// </summary>
    public class UnicosDynamicsProcessor
    {
        public int compthr { get; set; }
        public int comprat { get; set; }
        public int compatt { get; set; }
        public int comprel { get; set; }
        public int limthr { get; set; }
        public int limatt { get; set; }
        public int limrel { get; set; }
        public int ngthr { get; set; }
        public int ngming { get; set; }
        public int ngatt { get; set; }
        public int ngrel { get; set; }
        public int nghold { get; set; }
        public int mugain { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Audio Input DSP EQ Filters.
    /// </summary>
    public class UnicosFilterParameters
    {
        public int cenfreq { get; set; }
        public int q { get; set; }
        public int gain { get; set; }
        /// <summary>
        /// The lowercase property names are used as the key names when these classes are serialized
        /// by property name.
        /// </summary>
        public string type { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Individual Input DSP Setting.
    /// </summary>
    public class UnicosIndividualInputDSPSetting
    {
        public int sensoff { get; set; }
        public int parset { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Individual Output DSP Setting.
    /// </summary>
    public class UnicosIndividualOutputDSPSetting
    {
        public int gainoff { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Audio Input Group Level DSP Setting.
    /// </summary>
    public class UnicosInputGroupDSPSettings
    {
        public bool dynen { get; set; }
        public int sensgain { get; set; }
        /// <summary>
        /// Any of these lists can be null when the source omits the key.
        /// </summary>
        public List<UnicosFilterParameters> eq { get; set; }
    }

    /// <summary>
    /// Represents an UniCos button.
    /// </summary>
    public class UnicosButton
    {
        public string name { get; set; }
        public List<string> enev { get; set; }
    }

    /// <summary>
    /// Represents an UniCos LED.
    /// </summary>
    public class UnicosLED
    {
        public string name { get; set; }
        public string color { get; set; }
        public string blink { get; set; }
    }

    #endregion data struct classes

    #region input group classes

    /// <summary>
    /// Represents a UniCos Audio Input DSP Entry.
    /// </summary>
    public class UnicosAudioInputDSPEntry
    {
        public int uid { get; set; }
        public int exttype { get; set; }
        public List<UnicosIndividualInputDSPSetting> idsp { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Audio Input Routing Entry.
    /// </summary>
    public class UnicosAudioInputRoutingEntry
    {
        public int uid { get; set; }
        public int exttype { get; set; }
        public int dspset { get; set; }
        public int mixgain { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Audio Input DSP Group.
    /// </summary>
    public class UnicosInputDSPGroup
    {
        public int gid { get; set; }
        public string desc { get; set; }
        public List<UnicosInputGroupDSPSettings> gdsp { get; set; }
        public List<UnicosAudioInputDSPEntry> ailist { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Audio Input Routing Group.
    /// </summary>
    public class UnicosInputRoutingGroup
    {
        public int gid { get; set; }
        public string desc { get; set; }
        /// <summary>
        /// A list of integers, stored as received.
        /// </summary>
        public List<int> grcur { get; set; }
        public List<UnicosAudioInputRoutingEntry> ailist { get; set; }
    }

    #endregion input group classes

    #region output group classes

    /// <summary>
    /// Represents a UniCos Audio Output Routing Entry.
    /// </summary>
    public class UnicosAudioOutputRoutingEntry
    {
        /// <summary>
        /// The parameterless constructor lets serializers create the object before setting its
        /// properties.
        /// </summary>
        public UnicosAudioOutputRoutingEntry()
        { }

        public UnicosAudioOutputRoutingEntry(int unitId, int extType)
        {
            uid = unitId;
            exttype = extType;
        }

        public int uid { get; set; }
        public int exttype { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Output Audio DSP Entry.
    /// </summary>
    public class UnicosOutputAudioDSPEntry
    {
        public int uid { get; set; }
        public int exttype { get; set; }
        /// <summary>
        /// Unlike the input entry, the output entry holds a single setting, not a list.
        /// </summary>
        public UnicosIndividualOutputDSPSetting idsp { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Output DSP Group.
    /// </summary>
    public class UnicosOutputDSPGroup
    {
        public int gid { get; set; }
        public string desc { get; set; }

        /// <summary>
        /// Also a single object here, where the input group holds a list.
        /// </summary>
        public UnicosOutputGroupDSPSettings gdsp { get; set; }
        public List<UnicosOutputAudioDSPEntry> aolist { get; set; }
    }

    /// <summary>
    /// Represents a UniCos Individual Sensitivity Offset Entry.
    /// </summary>
    public class UnicosIndividualSensitivityOffsetEntry
    {
        public int uid { get; set; }
        public int exttype { get; set; }
        /// <summary>
        /// One integer per position, stored as received.
        /// </summary>
        public List<int> sensoff { get; set; }
    }

    #endregion output group classes
}
