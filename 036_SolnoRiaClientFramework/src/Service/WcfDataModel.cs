#pragma warning disable 1591

namespace SolnoRia.ClientFramework.Service {
    using SolnoRia.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    
    
    /// <summary>
    /// Stellt die Räume des Konfigurative-Controller-System-Synoptic-Systems dar.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RoomSynoptic", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class RoomSynoptic : EntityObject
    {

        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;

        [System.Runtime.Serialization.OptionalField()]
        private int IdField;

        [System.Runtime.Serialization.OptionalField()]
        private int RoomIdField;

        [System.Runtime.Serialization.OptionalField()]
        private string BackgroundColorField;

        [System.Runtime.Serialization.OptionalField()]
        private string BackgroundImagePathField;

        [System.Runtime.Serialization.OptionalField()]
        private double BackgroundImageOffsetXField;

        [System.Runtime.Serialization.OptionalField()]
        private double BackgroundImageOffsetYField;

        [System.Runtime.Serialization.OptionalField()]
        private double BackgroundImageSizeXField;

        [System.Runtime.Serialization.OptionalField()]
        private double BackgroundImageSizeYField;

        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<double> SynopticSizeXField;

        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<double> SynopticSizeYField;

        [System.Runtime.Serialization.OptionalField()]
        private string NameField;

        [System.Runtime.Serialization.OptionalField()]
        private string DescriptionField;

        [System.Runtime.Serialization.OptionalField()]
        private bool IsMasterSynopticField;

        [System.Runtime.Serialization.OptionalField()]
        private Room RoomField;

        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<MeetingRoom> MeetingRoomsField;

        [System.Runtime.Serialization.OptionalField()]
        private BinaryData BackgroundImageDataField;

        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<RoomSynopticNode> RoomNodesField;
        
        private System.Windows.Media.Brush _BackgroundBrush;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RoomId {
            get {
                return this.RoomIdField;
            }
            set {
                if ((this.RoomIdField.Equals(value) != true)) {
                    this.RoomIdField = value;
                    this.RaisePropertyChanged("RoomId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string BackgroundColor {
            get {
                return this.BackgroundColorField;
            }
            set {
                if ((object.ReferenceEquals(this.BackgroundColorField, value) != true)) {
                    this.BackgroundColorField = value;
                    this.RaisePropertyChanged("BackgroundColor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string BackgroundImagePath {
            get {
                return this.BackgroundImagePathField;
            }
            set {
                if ((object.ReferenceEquals(this.BackgroundImagePathField, value) != true)) {
                    this.BackgroundImagePathField = value;
                    this.RaisePropertyChanged("BackgroundImagePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double BackgroundImageOffsetX {
            get {
                return this.BackgroundImageOffsetXField;
            }
            set {
                if ((this.BackgroundImageOffsetXField.Equals(value) != true)) {
                    this.BackgroundImageOffsetXField = value;
                    this.RaisePropertyChanged("BackgroundImageOffsetX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double BackgroundImageOffsetY {
            get {
                return this.BackgroundImageOffsetYField;
            }
            set {
                if ((this.BackgroundImageOffsetYField.Equals(value) != true)) {
                    this.BackgroundImageOffsetYField = value;
                    this.RaisePropertyChanged("BackgroundImageOffsetY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double BackgroundImageSizeX {
            get {
                return this.BackgroundImageSizeXField;
            }
            set {
                if ((this.BackgroundImageSizeXField.Equals(value) != true)) {
                    this.BackgroundImageSizeXField = value;
                    this.RaisePropertyChanged("BackgroundImageSizeX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double BackgroundImageSizeY {
            get {
                return this.BackgroundImageSizeYField;
            }
            set {
                if ((this.BackgroundImageSizeYField.Equals(value) != true)) {
                    this.BackgroundImageSizeYField = value;
                    this.RaisePropertyChanged("BackgroundImageSizeY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<double> SynopticSizeX {
            get {
                return this.SynopticSizeXField;
            }
            set {
                if ((this.SynopticSizeXField.Equals(value) != true)) {
                    this.SynopticSizeXField = value;
                    this.RaisePropertyChanged("SynopticSizeX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<double> SynopticSizeY {
            get {
                return this.SynopticSizeYField;
            }
            set {
                if ((this.SynopticSizeYField.Equals(value) != true)) {
                    this.SynopticSizeYField = value;
                    this.RaisePropertyChanged("SynopticSizeY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool IsMasterSynoptic {
            get {
                return this.IsMasterSynopticField;
            }
            set {
                if ((this.IsMasterSynopticField.Equals(value) != true)) {
                    this.IsMasterSynopticField = value;
                    this.RaisePropertyChanged("IsMasterSynoptic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public Room Room {
            get {
                return this.RoomField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomField, value) != true)) {
                    this.RoomField = value;
                    this.RaisePropertyChanged("Room");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Collections.ObjectModel.ObservableCollection<MeetingRoom> MeetingRooms {
            get {
                return this.MeetingRoomsField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingRoomsField, value) != true)) {
                    this.MeetingRoomsField = value;
                    this.RaisePropertyChanged("MeetingRooms");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public BinaryData BackgroundImageData {
            get {
                return this.BackgroundImageDataField;
            }
            set {
                if ((object.ReferenceEquals(this.BackgroundImageDataField, value) != true)) {
                    this.BackgroundImageDataField = value;
                    this.RaisePropertyChanged("BackgroundImageData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Collections.ObjectModel.ObservableCollection<RoomSynopticNode> RoomNodes {
            get {
                return this.RoomNodesField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomNodesField, value) != true)) {
                    this.RoomNodesField = value;
                    this.RaisePropertyChanged("RoomNodes");
                }
            }
        }
        #region Additional Code
        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            try
            {
                LoadImages();
                DetermineMicCouples();
                this.BackgroundBrush = CoCoSImageHelper.ConvertStringToBrush(this.BackgroundColor);                
            }
            catch(Exception)
            {
                
            }
        }

        private bool _ContainsMicCouples;

        private void DetermineMicCouples()
        {
            if(this.RoomNodes != null)
            {
                List<Seat> seats = this.RoomNodes.Select(o => o.RoomNode).OfType<Seat>().ToList();
                foreach(var item in seats)
                {
                    if(item.Units != null)
                    {
                        var list = item.Units.ToList().OfType<MicrophoneUnit>().ToList();                        
                        if (list != null && list.Count > 1)
                        {
                            this.ContainsMicCouples = true;
                        }
                    }
                }
            }
        }

        private void UpdateImageData(BitmapSource source, out string path, out BinaryData binaryData)
        {
            binaryData = null;
            // path to an non existing image means empty image
            path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.Unknown, null);
            if (source != null)
            {
                path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.Synoptic_Data, null);

                byte[] imageData;
                string imageType;
                CoCoSImageHelper.BuildImageData(out imageData, out imageType, source);
                if (binaryData == null)
                {
                    binaryData = new BinaryData();
                }
                binaryData.Data = imageData;
                binaryData.Type = imageType;
            }
        }

        private void LoadImages()
        {
            if (this.BackgroundImagePath != null)
            {
                string fileName;
                var imageType = CoCoSImageHelper.ParseImagePath(this.BackgroundImagePath, out fileName);
                if (this.BackgroundImageData != null)
                {                    
                    this._BackgroundImage = CoCoSImageHelper.GetSourceForImage(imageType, fileName, this.BackgroundImageData.Data, this.BackgroundImageData.Type);                    
                }
                else
                {
                    this._BackgroundImage = CoCoSImageHelper.GetSourceForImage(imageType, fileName, null, null);
                }
            }
        }

        public System.Windows.Media.Brush BackgroundBrush
        {
            get
            {
                return _BackgroundBrush;
            }
            set
            {
                if (this._BackgroundBrush != null && this._BackgroundBrush.Equals(value))
                {
                    return;
                }
                this._BackgroundBrush = value;

                this.BackgroundColor = CoCoSImageHelper.ConvertBrushToString((SolidColorBrush)this._BackgroundBrush);

                RaisePropertyChanged("BackgroundBrush");
            }
        }

        private BitmapSource _BackgroundImage;

        public BitmapSource BackgroundImage
        {
            get { return this._BackgroundImage; }
            set
            {
                if(this._BackgroundImage != null && this._BackgroundImage.Equals(value))
                {
                    return;
                }
                this._BackgroundImage = value;
                
                if(value == null)
                {
                    this.BackgroundImageSizeX = 0;
                    this.BackgroundImageSizeY = 0;
                    this.BackgroundImageOffsetX = 0;
                    this.BackgroundImageOffsetY = 0;
                }

                BinaryData imageData = null;
                string path = null;

                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    UpdateImageData(this._BackgroundImage, out path, out imageData);
                }));

                this.BackgroundImagePath = path;
                this.BackgroundImageData = imageData;

                RaisePropertyChanged("BackgroundImage");
            }
        }

        private BitmapSource _BackgroundMirrorImage;
        public BitmapSource BackgroundMirrorImage
        {
            get { return this._BackgroundMirrorImage; }
            set
            {
                this._BackgroundMirrorImage = value;
                RaisePropertyChanged("BackgroundMirrorImage");
            }
        }

        public bool IsMirrorMode = false;
        public bool ConverteFlag = false;

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public void ImageMirrorConvert()
        {
            if (this.BackgroundImage != null)
            {
                BitmapSource souceImage = this._BackgroundImage;
                Bitmap image = new Bitmap(souceImage.PixelWidth, souceImage.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                BitmapData data = image.LockBits(new Rectangle(System.Drawing.Point.Empty, image.Size), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                souceImage.CopyPixels(System.Windows.Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
                image.UnlockBits(data);
                Bitmap MirrorImageBitamp = new Bitmap(image, image.Width, image.Height);
                int nLocationXForImage = MirrorImageBitamp.Width;                          //水平镜向
                int nLocationYForImage = MirrorImageBitamp.Height;                        //垂直方向
                for (int i = 0; i < nLocationXForImage; i++)
                {
                    for (int j = 0; j < nLocationYForImage; j++)
                    {
                        System.Drawing.Color TempColor = image.GetPixel(i, j);
                        MirrorImageBitamp.SetPixel(nLocationXForImage - i - 1, j, TempColor);                    //完成水平镜向
                    }
                }
                IntPtr hBitmap = MirrorImageBitamp.GetHbitmap();
                BitmapSource newBitmapSource;
                try
                {
                    newBitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
                ConverteFlag = true;
                BackgroundMirrorImage = newBitmapSource;
            }
        }

        /// <summary>
        /// 是否含有双话咪
        /// </summary>
        public bool ContainsMicCouples
        {
            get { return this._ContainsMicCouples; }
            set
            {
                this._ContainsMicCouples = value;
                RaisePropertyChanged("ContainsMicCouples");
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Stellt IDeskUnit dar.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IDeskUnit", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class IDeskUnit : Unit
    {

        [System.Runtime.Serialization.OptionalField()]
        private string NameField;

        [System.Runtime.Serialization.OptionalField()]
        private int OrderField;

        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<IBooth> IBoothsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Collections.ObjectModel.ObservableCollection<IBooth> IBooths {
            get {
                return this.IBoothsField;
            }
            set {
                if ((object.ReferenceEquals(this.IBoothsField, value) != true)) {
                    this.IBoothsField = value;
                    this.RaisePropertyChanged("IBooths");
                }
            }
        }
    }
    
    /// <summary>
    /// Stellt IBooth dar.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IBooth", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class IBooth : RoomNode
    {
        
        [System.Runtime.Serialization.OptionalField()]
        private int OrderField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<IDeskUnit> IDeskUnitsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.ObjectModel.ObservableCollection<IDeskUnit> IDeskUnits {
            get {
                return this.IDeskUnitsField;
            }
            set {
                if ((object.ReferenceEquals(this.IDeskUnitsField, value) != true)) {
                    this.IDeskUnitsField = value;
                    this.RaisePropertyChanged("IDeskUnits");
                }
            }
        }
    }
    
    /// <summary>
    /// Stellt den Raum eines Meetings dar.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MeetingRoom", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class MeetingRoom : EntityObject
    {
        
        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;

        [System.Runtime.Serialization.OptionalField()]
        private bool IsMasterRoomField;

        [System.Runtime.Serialization.OptionalField()]
        private double SynopticOffsetXField;
        
        [System.Runtime.Serialization.OptionalField()]
        private double SynopticOffsetYField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> DefaultSynopticIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int RoomIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Meeting MeetingField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Room RoomField;
        
        [System.Runtime.Serialization.OptionalField()]
        private RoomSynoptic DefaultSynopticField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMasterRoom {
            get {
                return this.IsMasterRoomField;
            }
            set {
                if ((this.IsMasterRoomField.Equals(value) != true)) {
                    this.IsMasterRoomField = value;
                    this.RaisePropertyChanged("IsMasterRoom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SynopticOffsetX {
            get {
                return this.SynopticOffsetXField;
            }
            set {
                if ((this.SynopticOffsetXField.Equals(value) != true)) {
                    this.SynopticOffsetXField = value;
                    this.RaisePropertyChanged("SynopticOffsetX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SynopticOffsetY {
            get {
                return this.SynopticOffsetYField;
            }
            set {
                if ((this.SynopticOffsetYField.Equals(value) != true)) {
                    this.SynopticOffsetYField = value;
                    this.RaisePropertyChanged("SynopticOffsetY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<int> DefaultSynopticId {
            get {
                return this.DefaultSynopticIdField;
            }
            set {
                if ((this.DefaultSynopticIdField.Equals(value) != true)) {
                    this.DefaultSynopticIdField = value;
                    this.RaisePropertyChanged("DefaultSynopticId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int RoomId {
            get {
                return this.RoomIdField;
            }
            set {
                if ((this.RoomIdField.Equals(value) != true)) {
                    this.RoomIdField = value;
                    this.RaisePropertyChanged("RoomId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public Meeting Meeting {
            get {
                return this.MeetingField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingField, value) != true)) {
                    this.MeetingField = value;
                    this.RaisePropertyChanged("Meeting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public Room Room {
            get {
                return this.RoomField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomField, value) != true)) {
                    this.RoomField = value;
                    this.RaisePropertyChanged("Room");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public RoomSynoptic DefaultSynoptic {
            get {
                return this.DefaultSynopticField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultSynopticField, value) != true)) {
                    this.DefaultSynopticField = value;
                    this.RaisePropertyChanged("DefaultSynoptic");
                }
            }
        }
    }

    /// <summary>
    /// Configuration of advanced speech timer
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvancedSpeechTimerSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.AdvancedGroupSpeechTimerSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SolnoRia.ClientFramework.Service.AdvancedDelegateSpeechTimerSettings))]
    [System.SerializableAttribute()]
    public class AdvancedSpeechTimerSettings : EntityObject
    {

        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;

        [System.Runtime.Serialization.OptionalField()]
        private System.Guid IdField;

        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan SpeechTimeField;

        [System.Runtime.Serialization.OptionalField()]
        private System.TimeSpan WarningTimeField;

        [System.Runtime.Serialization.OptionalField()]
        private bool AutoSwitchOffField;

        [System.Runtime.Serialization.OptionalField()]
        private bool IncludeChairmanField;

        [System.Runtime.Serialization.OptionalField()]
        private bool CanGoNegativeField;

        [System.Runtime.Serialization.OptionalField()]
        private bool CountDownField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState
        {
            get
            {
                return this.CoCoSEditStateField;
            }
            set
            {
                if ((this.CoCoSEditStateField.Equals(value) != true))
                {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }

        /// <summary>
        /// Id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Speech Time
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan SpeechTime
        {
            get
            {
                return this.SpeechTimeField;
            }
            set
            {
                if ((this.SpeechTimeField.Equals(value) != true))
                {
                    this.SpeechTimeField = value;
                    this.RaisePropertyChanged("SpeechTime");
                }
            }
        }

        /// <summary>
        /// Warning Time
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan WarningTime
        {
            get
            {
                return this.WarningTimeField;
            }
            set
            {
                if ((this.WarningTimeField.Equals(value) != true))
                {
                    this.WarningTimeField = value;
                    this.RaisePropertyChanged("WarningTime");
                }
            }
        }

        /// <summary>
        /// Disable device after speechtime ended
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool AutoSwitchOff
        {
            get
            {
                return this.AutoSwitchOffField;
            }
            set
            {
                if ((this.AutoSwitchOffField.Equals(value) != true))
                {
                    this.AutoSwitchOffField = value;
                    this.RaisePropertyChanged("AutoSwitchOff");
                }
            }
        }

        /// <summary>
        /// Count chairman speeches
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IncludeChairman
        {
            get
            {
                return this.IncludeChairmanField;
            }
            set
            {
                if ((this.IncludeChairmanField.Equals(value) != true))
                {
                    this.IncludeChairmanField = value;
                    this.RaisePropertyChanged("IncludeChairman");
                }
            }
        }

        /// <summary>
        /// Descreases time after speech time ended
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool CanGoNegative
        {
            get
            {
                return this.CanGoNegativeField;
            }
            set
            {
                if ((this.CanGoNegativeField.Equals(value) != true))
                {
                    this.CanGoNegativeField = value;
                    this.RaisePropertyChanged("CanGoNegative");
                }
            }
        }

        /// <summary>
        /// Count down
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool CountDown
        {
            get
            {
                return this.CountDownField;
            }
            set
            {
                if ((this.CountDownField.Equals(value) != true))
                {
                    this.CountDownField = value;
                    this.RaisePropertyChanged("CountDown");
                }
            }
        }
    }

    /// <summary>
    /// Stellt eine Gruppe mit erweiterten Redezeit-Einstellungen dar.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvancedGroupSpeechTimerSettings", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class AdvancedGroupSpeechTimerSettings : AdvancedSpeechTimerSettings
    {
        
        [System.Runtime.Serialization.OptionalField()]
        private int GroupIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CountForEverySpeakerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid TemplateIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((this.GroupIdField.Equals(value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool CountForEverySpeaker {
            get {
                return this.CountForEverySpeakerField;
            }
            set {
                if ((this.CountForEverySpeakerField.Equals(value) != true)) {
                    this.CountForEverySpeakerField = value;
                    this.RaisePropertyChanged("CountForEverySpeaker");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid TemplateId {
            get {
                return this.TemplateIdField;
            }
            set {
                if ((this.TemplateIdField.Equals(value) != true)) {
                    this.TemplateIdField = value;
                    this.RaisePropertyChanged("TemplateId");
                }
            }
        }
    }
}

#pragma warning restore 1591
