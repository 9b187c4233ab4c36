// Data contracts of the room service, with the names and namespaces of its types (CoCon.StandbyScreen.Data).
namespace CoCon.Client.Framework.Services.StandbyScreen
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "StandbyScreenColors", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenColors
    {
        [DataMember] public string Text { get; set; }
        [DataMember] public string Background { get; set; }
    }

    [DataContract(Name = "StandbyScreenVideo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenVideo
    {
        [DataMember] public bool Enable { get; set; }
        [DataMember] public int Stream_id { get; set; }
    }

    [DataContract(Name = "StandbyScreenDateTime", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenDateTime
    {
        [DataMember] public bool Date { get; set; }
        [DataMember] public bool Time { get; set; }
    }

    [DataContract(Name = "StandbyScreenLogoData", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenLogoData
    {
        [DataMember] public LogoTypes Type { get; set; }
        [DataMember] public string Logo { get; set; }
        [DataMember] public bool Scale { get; set; }
        [DataMember] public HorizontalAlignment HAlign { get; set; }
        [DataMember] public VerticalAlignment VAlign { get; set; }
    }

    [DataContract(Name = "StandbyScreenShowDuringMeeting", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenShowDuringMeeting
    {
        [DataMember] public bool Enable { get; set; }
    }

    [DataContract(Name = "StandbyScreenSettings", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenSettings
    {
        [DataMember] public StandbyScreenColors Colors { get; set; }
        [DataMember] public StandbyScreenVideoSetting Video { get; set; }
        [DataMember] public StandbyScreenDateTime Dattim { get; set; }
        [DataMember] public StandbyScreenLogos Logos { get; set; }
        [DataMember] public StandbyScreenShowDuringMeeting Show_During_Meeting { get; set; }
    }

    [DataContract(Name = "HorizontalAlignment", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public enum HorizontalAlignment
    {
        [EnumMember] left = 0,
        [EnumMember] center = 1,
        [EnumMember] right = 2,
    }

    [DataContract(Name = "VerticalAlignment", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public enum VerticalAlignment
    {
        [EnumMember] top = 0,
        [EnumMember] center = 1,
        [EnumMember] bottom = 2,
    }

    [DataContract(Name = "StandbyScreenVideoSetting", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenVideoSetting
    {
        [DataMember] public bool Enable { get; set; }
        [DataMember] public int Stream_id { get; set; }
    }

    [DataContract(Name = "StandbyScreenLogos", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenLogos
    {
    }

}
