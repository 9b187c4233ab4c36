// Data contracts of the room service, with the names and namespaces of its types (CoCon.StandbyScreen.Data).
namespace CoCon.Client.Framework.Services.StandbyScreen
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "StandbyScreenColors", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenColors
    {
        /// <summary>
        /// Both colours are plain strings. Nothing here checks their format, so whatever the
        /// service sends is passed on as it stands.
        /// </summary>
        [DataMember] public string Text { get; set; }
        [DataMember] public string Background { get; set; }
    }

    [DataContract(Name = "StandbyScreenVideo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenVideo
    {
        /// <summary>
        /// StandbyScreenVideo has the same members as StandbyScreenVideoSetting but a different
        /// contract name. StandbyScreenSettings.Video is typed as the latter, so an instance of
        /// this class cannot be assigned there.
        /// </summary>
        [DataMember] public bool Enable { get; set; }
        [DataMember] public int Stream_id { get; set; }
    }

    [DataContract(Name = "StandbyScreenDateTime", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenDateTime
    {
        /// <summary>
        /// Two independent flags, one to show the date and one to show the time. Both false shows
        /// neither.
        /// </summary>
        [DataMember] public bool Date { get; set; }
        [DataMember] public bool Time { get; set; }
    }

    [DataContract(Name = "StandbyScreenLogoData", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenLogoData
    {
        /// <summary>
        /// This class names its members Logo, HAlign and VAlign, while StandbyScreenLogo uses Data,
        /// H_Align and V_Align. Their XML is therefore not interchangeable, even though both carry
        /// the same alignment enums.
        /// </summary>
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
        /// <summary>
        /// Each part is its own contract and may arrive null if the service leaves it out.
        /// </summary>
        [DataMember] public StandbyScreenColors Colors { get; set; }
        [DataMember] public StandbyScreenVideoSetting Video { get; set; }
        /// <summary>
        /// Dattim and Show_During_Meeting are property names used as they stand, so they are also
        /// the element names on the wire and cannot be renamed without breaking the contract.
        /// </summary>
        [DataMember] public StandbyScreenDateTime Dattim { get; set; }
        [DataMember] public StandbyScreenLogos Logos { get; set; }
        [DataMember] public StandbyScreenShowDuringMeeting Show_During_Meeting { get; set; }
    }

    /// <summary>
    /// EnumMember without Value writes the lowercase names as they stand, "left", "center",
    /// "right". The same names must come back for deserialization to work.
    /// </summary>
    [DataContract(Name = "HorizontalAlignment", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public enum HorizontalAlignment
    {
        [EnumMember] left = 0,
        [EnumMember] center = 1,
        [EnumMember] right = 2,
    }

    /// <summary>
    /// "center" appears in both alignment enums, but they are separate contracts, so a value of one
    /// cannot be used for the other.
    /// </summary>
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
        /// <summary>
        /// There is one logo for each device-type property. Any of the four may be null when the
        /// service omits it.
        /// </summary>
        [DataMember] public StandbyScreenLogo Confidea { get; set; }
        [DataMember] public StandbyScreenLogo Unicos7inch { get; set; }
        [DataMember] public StandbyScreenLogo Unicos10inch { get; set; }
        [DataMember] public StandbyScreenLogo Unibox { get; set; }
    }

    /// <summary>A device type's logo; it tells a change of its settings, as a data-bound reference does.</summary>
    [DataContract(Name = "StandbyScreenLogo", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public partial class StandbyScreenLogo : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The backing fields carry no DataMember. The serializer goes through the properties, so
        /// deserializing runs Set for each member.
        /// </summary>
        private string _data;
        private bool _scale;
        private HorizontalAlignment _hAlign;
        private VerticalAlignment _vAlign;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter goes through Set, so a data-bound view sees each assignment. This includes
        /// the ones made while the serializer fills the object.
        /// </summary>
        [DataMember] public string Data { get => _data; set => Set(ref _data, value, nameof(Data)); }
        [DataMember] public bool Scale { get => _scale; set => Set(ref _scale, value, nameof(Scale)); }
        [DataMember] public HorizontalAlignment H_Align { get => _hAlign; set => Set(ref _hAlign, value, nameof(H_Align)); }
        [DataMember] public VerticalAlignment V_Align { get => _vAlign; set => Set(ref _vAlign, value, nameof(V_Align)); }

        /// <summary>
        /// Set stores the value first and then raises PropertyChanged with the property's name, so
        /// a listener that reads the property sees the new value. It raises the event on every
        /// assignment, even one with an equal value. PropertyChanged is null until someone
        /// subscribes, for instance while the serializer fills a new object, hence the ?.Invoke.
        /// </summary>
        private void Set<T>(ref T field, T value, string name)
        {
            field = value;
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

}
