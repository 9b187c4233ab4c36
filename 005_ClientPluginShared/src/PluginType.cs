using System.ComponentModel;

namespace ClientPluginShared
{
    /// <summary>
    /// Description attributes supply display text for each format.
    /// </summary>
    public enum PluginType
    {
        [Description("Readable XML-file")]
        ReadableXml,
        [Description("Word-file")]
        Word,
        [Description("XML-file")]
        Xml,
        /// <summary>The names the meeting plug-ins give their format.</summary>
        ImportExportMeeting = Xml,
        ImportExport = ReadableXml,
        /// <summary>The formats of the configurable import and export, offered with its licence only.</summary>
        [Description("External file")]
        External,
        [Description("Internal file")]
        Int,
        [Description("CoCon configuration file")]
        CoconConfig,
        [Description("CoCon file")]
        Cocon,
    }
}
