/*
 * Edits a room's standby screen. On activation it fetches the settings from IStandbyScreenService,
 * wraps them in a StandbyScreenSettingsModel and subscribes to its color, date/time and video
 * events, each of which sends its settings group back to the service. Color changes are debounced
 * by one second so that rapid picks produce one call, while date/time and video changes go out at
 * once. Logos are kept per device type: choosing a LogoType selects that type's StandbyScreenLogo,
 * decodes its base64 data into Logo and hooks its PropertyChanged, so each change of that logo
 * resends it whole. OnDeactivate waits for a pending color push and unhooks the model events.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Services.StandbyScreen;
using CoCon.Client.Framework.Utility;
using Microsoft.Win32;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    public class StandbyScreenViewModel : Screen
    {
        #region Constant
        /// <summary>
        /// Prefix stored in front of the base64 logo bytes; SetLogo adds it and RetrieveLogoImage
        /// strips it before decoding.
        /// </summary>
        public const string ImageBase64Header = "data:image/bmp;base64,";
        #endregion Constant

        #region Parameters
        private bool _isBusy;
        private StandbyScreenSettingsModel _standbyScreenSettings;
        private LogoTypes _logoType;
        private BitmapSource _logo;
        private StandbyScreenLogo _selectedLogo;
        private bool _showDuringMeeting;
        private IStandbyScreenService standbyScreenService;
        private StandbyScreenLogos logos;
        /// <summary>
        /// The pending debounced color push and the source that cancels it; both are replaced on
        /// every color change and cleared in OnDeactivate.
        /// </summary>
        private Task colorUpdateTask;
        private CancellationTokenSource colorsUpdateToken;

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            set
            {
                _isBusy = value;
                this.NotifyOfPropertyChange(() => this.IsBusy);
            }
        }

        public StandbyScreenSettingsModel StandbyScreenSettings
        {
            get
            {
                return _standbyScreenSettings;
            }

            set
            {
                _standbyScreenSettings = value;
                this.NotifyOfPropertyChange(() => this.StandbyScreenSettings);    
            }
        }

        public LogoTypes LogoType
        {
            get
            {
                return this._logoType;
            }

            set
            {
                // Assigning the current type does nothing, so the logo is not reselected or
                // reloaded.
                if (this._logoType == value)
                {
                    return;
                }

                this._logoType = value;
                this.NotifyOfPropertyChange(() => this.LogoType);
                OnSelectedLogoTypeChanged();
            }
        }

        public BitmapSource Logo
        {
            get
            {
                return this._logo;
            }

            set
            {
                this._logo = value;
                this.NotifyOfPropertyChange(() => this.Logo);
                // CanClearLogo is computed from Logo, so it is announced again here to let the
                // ClearLogo action's enabled state follow the image.
                this.NotifyOfPropertyChange(() => CanClearLogo);
            }
        }

        public StandbyScreenLogo SelectedLogo
        {
            get
            {
                return this._selectedLogo;
            }

            set
            {
                this._selectedLogo = value;
                this.NotifyOfPropertyChange(() => this.SelectedLogo);
            }
        }

        public bool ShowDuringMeeting
        {
            get
            {
                return this._showDuringMeeting;
            }

            set
            {
                this._showDuringMeeting = value;
                this.NotifyOfPropertyChange(() => this.ShowDuringMeeting);
            }
        }
        #endregion Parameters

        public StandbyScreenViewModel(IStandbyScreenService standbyScreenService)
        {
            this.standbyScreenService = standbyScreenService;
        }

        /// <summary>
        /// Because this is async void, the override returns to its caller at the first await, and
        /// any exception has to be handled inside.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                this.IsBusy = true;
                var standbyScreenSettings = await standbyScreenService.GetStandbyScreenSettingsAsync();
                this.StandbyScreenSettings = new StandbyScreenSettingsModel(standbyScreenSettings);
                // Handlers are attached only after the model is built, and the constructor writes
                // fields directly, so loading the settings sends nothing back to the service.
                StandbyScreenSettings.OnStandbyScreenColorsChanged += OnStandbyScreenColorsChanged;
                StandbyScreenSettings.OnStandbyScreenDateTimeChanged += OnStandbyScreenDateTimeChanged;
                StandbyScreenSettings.OnStandbyScreenVideoChanged += OnStandbyScreenVideoChanged;
                this.ShowDuringMeeting = standbyScreenSettings.Show_During_Meeting.Enable;
                // logos must be assigned before LogoType, because the LogoType setter calls
                // OnSelectedLogoTypeChanged, which reads logos.
                logos = standbyScreenSettings.Logos;
                // Triggers OnSelectedLogoTypeChanged only when unicos7inch differs from the
                // current LogoType.
                LogoType = LogoTypes.unicos7inch;
                
            }
            catch (Exception)
            {
                // A failure in the fetch, in the model constructor (such as an unparsable color)
                // or in logo decoding ends here with one alert; the finally block still clears
                // IsBusy.
                TelerikWindowManager.Alert("Error", "Get standby screen settings failed.");
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Code after the await runs later, so token disposal, unhooking and base.OnDeactivate wait
        /// until a scheduled color push has finished or been cancelled, up to about one second.
        /// </summary>
        protected override async void OnDeactivate(bool close)
        {
            if (this.colorUpdateTask != null)
            {
                try
                {
                    // Awaiting a cancelled debounce throws a cancellation exception, and a failed
                    // push throws too; both are ignored here.
                    await this.colorUpdateTask;
                }
                catch (Exception)
                {
                }
                this.colorsUpdateToken.Dispose();
                this.colorsUpdateToken = null;
                this.colorUpdateTask = null;
            }
            if (StandbyScreenSettings != null)
            {
                // Unhooking lets the next OnActivate replace the model without the old instance
                // still calling this view model.
                StandbyScreenSettings.OnStandbyScreenColorsChanged -= OnStandbyScreenColorsChanged;
                StandbyScreenSettings.OnStandbyScreenDateTimeChanged -= OnStandbyScreenDateTimeChanged;
                StandbyScreenSettings.OnStandbyScreenVideoChanged -= OnStandbyScreenVideoChanged;
            }

            base.OnDeactivate(close);
        }

        
        public void OnStandbyScreenColorsChanged(object sender, EventArgs args)
        {
            // Cancelling the previous source drops its scheduled push, because the same token was
            // given to both Task.Delay and ContinueWith; a cancelled token cancels the
            // continuation before it runs.
            if (colorsUpdateToken != null)
            {
                if (colorsUpdateToken.Token.CanBeCanceled)
                {
                    colorsUpdateToken.Cancel();
                }
                colorsUpdateToken.Dispose();
            }
            colorsUpdateToken = new CancellationTokenSource();
            // Example: changes at 0 ms and 400 ms cancel the first push and send once at about
            // 1400 ms. The colors are read when the continuation runs, so the latest values are
            // sent.
            colorUpdateTask = Task.Delay(1000, colorsUpdateToken.Token).ContinueWith(
                (t) =>
                {
                    var colors = StandbyScreenSettings.GetColorsSettings();

                    standbyScreenService.SetStandbyScreenColors(colors);
                },
                colorsUpdateToken.Token);
        }

        /// <summary>
        /// Sent at once with both flags, without the delay used for colors; an exception from the
        /// service call propagates back through the model setter that raised the event.
        /// </summary>
        public void OnStandbyScreenDateTimeChanged(object sender, EventArgs args)
        {
            var dateTimeSettings = StandbyScreenSettings.GetDataTimeSettings();

            standbyScreenService.SetStandbyScreenDataTime(dateTimeSettings);
        }

        /// <summary>
        /// Sends the enable flag and the stream id together whenever either of them changes.
        /// </summary>
        public void OnStandbyScreenVideoChanged(object sender, EventArgs args)
        {
            var videoSettings = StandbyScreenSettings.GetVideoSettings();

            standbyScreenService.SetStandbyScreenVideo(videoSettings);
        }

        /// <summary>
        /// Accepts the picked image only if it fits the current LogoType's maximum size: confidea
        /// 480 x 96, unicos7inch 1024 x 600, unicos10inch 1280 x 800, unibox 1920 x 1080. Width and
        /// height are checked separately, so a 1024 x 700 image for unicos7inch passes the width
        /// test and is rejected on height. A rejected file shows an alert and leaves the logo
        /// unchanged.
        /// </summary>
        public void BrowseBitmap()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Bitmap|*.bmp|PNG|*.png|JPEG|*.jpg;*jpg";
            // ShowDialog returns bool?, and cancelling the dialog gives false, which returns
            // without changes.
            if (!fileDialog.ShowDialog().Value)
            {
                return;
            }

            if (String.IsNullOrEmpty(fileDialog.FileName))
            {
                return;
            }
            // Loaded here only to read PixelWidth and PixelHeight; SetLogo loads the file again
            // for display.
            BitmapImage image = new BitmapImage(new Uri(fileDialog.FileName));
            if (this.LogoType == LogoTypes.confidea && image.PixelWidth > 480)
            {

                TelerikWindowManager.Alert("Error", "The selected image is not suited for the confidea NG .\r\n please ensure to select the image with resolution 480 X 96 or less");
                   
                    return;
                
            }
            if (this.LogoType == LogoTypes.confidea && image.PixelHeight > 96)
            {
               
                    TelerikWindowManager.Alert("Error", "The selected image is not suited for the confidea NG .\r\n please ensure to select the image with resolution 480 X 96 or less");
                   
                    return;
                
                
                
            }
            if (this.LogoType == LogoTypes.unicos7inch && image.PixelWidth > 1024)
            {
                
                    TelerikWindowManager.Alert("Error", "The selected image is not suited for the uniCOS_F_MM7 .\r\n please ensure to select the image with resolution 1024 X 600 or less");
                    
                    return;
                
                
            }
            if (this.LogoType == LogoTypes.unicos7inch && image.PixelHeight > 600)
            {
                
                    TelerikWindowManager.Alert("Error", "The selected image is not suited for the uniCOS_F_MM7 .\r\n please ensure to select the image with resolution 1024 X 600 or less");
                    
                    return;
                
                
            }
            if (this.LogoType == LogoTypes.unicos10inch && image.PixelWidth > 1280)
            {
                
                    TelerikWindowManager.Alert("Error", "The selected image is not suited for the uniCOS_F_MM10 .\r\n please ensure to select the image with resolution 1280 X 800 or less");
                   
                    return;
                
            }
            if (this.LogoType == LogoTypes.unicos10inch && image.PixelHeight > 800)
            {
                
                    TelerikWindowManager.Alert("Error", "The selected image is not suited for the uniCOS_F_MM10 .\r\n please ensure to select the image with resolution 1280 X 800 or less");
                   
                    return;
                
                
            }
            if (this.LogoType == LogoTypes.unibox && image.PixelWidth > 1920)
            {
               
                    TelerikWindowManager.Alert("Error", "The selected image is not suited for the uniBOX .\r\n please ensure to select the image with resolution 1920 X 1080 or less");
                    
                    return;
                
                
            }
            if (LogoType == LogoTypes.unibox && image.PixelHeight > 1080)
            {
                
                    TelerikWindowManager.Alert("Error", "The selected image is not suited for the uniBOX .\r\n please ensure to select the image with resolution 1920 X 1080 or less");
                    
                    return;
                
            }

            // Reached only when no limit for the current type is exceeded; a type other than the
            // four checked ones has no limit.
            this.SetLogo(fileDialog.FileName);
        }

        /// <summary>
        /// Caliburn.Micro guard for ClearLogo, matched by the Can prefix; true while a logo image
        /// is shown.
        /// </summary>
        public bool CanClearLogo
        {
            get { return Logo != null; }
        }

        public void ClearLogo()
        {
            this.SetLogo(null);
        }

        /// <summary>
        /// SelectedLogo must be set first, because RetrieveLogoImage reads its Data. The
        /// PropertyChanged handler added afterwards is the path by which logo edits reach the
        /// service.
        /// </summary>
        private void OnSelectedLogoTypeChanged()
        {
            SelectedLogo = GetSelectedLogoSettings();
            Logo = RetrieveLogoImage();
            SelectedLogo.PropertyChanged += (obj, args) =>
            {
                this.SyncLogoSettings();
            };
        }

        /// <summary>
        /// Sends the flag straight to the service; it neither reads nor updates the
        /// ShowDuringMeeting property.
        /// </summary>
        public void OnSelectedShowDuringMeeting(bool isEnable)
        {
            var showDuringMeeting=GetShowDuringMeetingSettings(isEnable);

            standbyScreenService.SetStandbyScreenShowDuringMeeting(showDuringMeeting);
        }

        /// <summary>
        /// Maps the type to its entry in logos, with any unlisted value falling back to the 7-inch
        /// logo; logos must already be loaded.
        /// </summary>
        private StandbyScreenLogo GetSelectedLogoSettings()
        {
            switch (this.LogoType)
            {
                case LogoTypes.confidea:
                    return logos.Confidea;
                case LogoTypes.unicos7inch:
                    return logos.Unicos7inch;
                case LogoTypes.unicos10inch:
                    return logos.Unicos10inch;
                case LogoTypes.unibox:
                    return logos.Unibox;
                default:
                    return logos.Unicos7inch;
            }
        }

        /// <summary>
        /// Returns null when no data is stored. Otherwise it removes the header wherever it appears
        /// and decodes the base64 rest, so data stored without the header decodes too.
        /// </summary>
        private BitmapImage RetrieveLogoImage()
        {
            if (this.SelectedLogo.Data == null)
            {
                return null;
            }
            return ImageBytesConverter.GetImageFromData( Convert.FromBase64String(SelectedLogo.Data.Replace(ImageBase64Header, "") ));
        }

        /// <summary>
        /// A null or empty path clears the logo: Data becomes String.Empty and Logo becomes null.
        /// Otherwise Logo shows the file, and Data gets ImageBase64Header followed by the base64 of
        /// the file's raw bytes. SetLogo calls no service itself; updates reach the service only
        /// through SelectedLogo's PropertyChanged handler.
        /// </summary>
        private void SetLogo(string file)
        {
            if (String.IsNullOrEmpty(file))
            {
                SelectedLogo.Data = String.Empty;
                this.Logo = null;
                return;
            }
            this.Logo = new BitmapImage(new Uri(file));
            this.SelectedLogo.Data = ImageBase64Header+Convert.ToBase64String(System.IO.File.ReadAllBytes(file));
        }


        public StandbyScreenShowDuringMeeting GetShowDuringMeetingSettings(bool value)
        {
            return new StandbyScreenShowDuringMeeting() { Enable =value};
        }

        /// <summary>
        /// Sends the whole logo (type, data, scale and both alignments) on any change of the
        /// selected logo, so the service gets a complete record each time. Exceptions thrown
        /// synchronously by the call are reported by an alert instead of reaching whatever raised
        /// PropertyChanged.
        /// </summary>
        private void SyncLogoSettings()
        {
            try
            {
                var standbyScreenLogoData = new StandbyScreenLogoData()
                {
                    Type = this.LogoType,
                    Logo = this.SelectedLogo.Data,
                    Scale = this.SelectedLogo.Scale,
                    VAlign = this.SelectedLogo.V_Align,
                    HAlign = this.SelectedLogo.H_Align
                };
                standbyScreenService.SetStandbyScreenLogo(standbyScreenLogoData);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Update standby screen logo failed.");
            }
        }
    }
}
