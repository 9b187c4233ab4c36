/*
 * Loads, replaces and clears a default nameplate image held by the room configuration service, and
 * exposes it as a bindable bitmap. On activation the stored bytes are converted into
 * NameplateBitmap. BrowseBitmap lets the user pick a file, which the dialog's FileOk handler
 * checks before the dialog closes; the image's bytes are then saved and the image is shown.
 * ClearNameplate removes the image on the service and empties the bitmap, while CanClearNameplate
 * follows whether a bitmap is present. Service failures go to the log rather than to the user.
 */
namespace CoCon.RoomConfiguration.RoomDefaults
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Media.Imaging;
    using CoCon.Client.Framework.Caliburn;
    using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
    using CoCon.Client.Framework.Utility;
    using Caliburn.Micro;
    using Microsoft.Win32;

    public class DefaultNameplateViewModel : Screen
    {
        /// <summary>
        /// Required pixel size of an accepted nameplate bitmap, checked in IsImageValid: 1440
        /// pixels wide by 300 high.
        /// </summary>
        private const int WIDTH_OF_NAMEPLATE = 1440;
        private const int HEIGHT_OF_NAMEPLATE = 300;

        private BitmapSource _nameplateBitmap;
        private IRoomConfigurationService _roomConfigurationService;

        public BitmapSource NameplateBitmap
        {
            get { return _nameplateBitmap; }
            // Also raises a change for CanClearNameplate, so the clear action's enabled state
            // follows every assignment, including null.
            set
            {
                _nameplateBitmap = value;
                NotifyOfPropertyChange(() => NameplateBitmap);
                NotifyOfPropertyChange(() => CanClearNameplate);
            }
        }

        private readonly ILog _log = LogManager.GetLog(typeof(DefaultNameplateViewModel));

        public DefaultNameplateViewModel(IRoomConfigurationService roomConfigurationService)
        {
            _roomConfigurationService = roomConfigurationService;
        }

        /// <summary>
        /// As async void, activation returns before the image arrives; the bitmap is set later, and
        /// any service or conversion failure only reaches the log.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                NameplateBitmap = ImageBytesConverter.GetImageFromData(await _roomConfigurationService.GetDefaultNameplateAsync());
            }
            catch (System.Exception e)
            {
                _log.Error(e);
            }
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
        }

        public async void BrowseBitmap()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image | *.bmp";
            dialog.FileOk += OpenFileDialog_FileOk;

            bool? dialogResult = dialog.ShowDialog();
            // A cancelled dialog or an empty file name leaves both the shown nameplate and the
            // stored one untouched.
            if (!dialogResult.Value || string.IsNullOrEmpty(dialog.FileName))
            {
                return;
            }

            try
            {
                BitmapImage data = new BitmapImage(new System.Uri(dialog.FileName));
                // The save comes first, so NameplateBitmap changes only when the service call
                // completes without throwing.
                await _roomConfigurationService.SaveDefaultNameplateAsync(ImageBytesConverter.GetDataFromImage(data));

                NameplateBitmap = data;
            }
            catch (System.Exception e)
            {
                _log.Error(e);
            }
        }

        public bool CanClearNameplate => NameplateBitmap != null;

        /// <summary>
        /// Uses the same order as BrowseBitmap: the bitmap is cleared only after the service
        /// removal succeeds.
        /// </summary>
        public async void ClearNameplate()
        {
            try
            {
                await _roomConfigurationService.RemoveDefaultNameplateAsync();
                NameplateBitmap = null;
            }
            catch (System.Exception e)
            {
                _log.Error(e);
            }
        }

        /// <summary>
        /// Runs before the dialog closes. A valid image returns early; an invalid one, or an
        /// exception while reading it, falls through to the alert, and e.Cancel keeps the dialog
        /// open for another choice.
        /// </summary>
        private void OpenFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog dialog = sender as OpenFileDialog;
            if (dialog == null || string.IsNullOrEmpty(dialog.FileName))
            {
                return;
            }

            try
            {
                if (IsImageValid(dialog.FileName))
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                _log.Error(ex);
            }

            TelerikWindowManager.Alert("Error", "The selected file is not suited for displaying on an electronic nameplate.\r\n Please ensure to select a black-and-white bitmap of resolution 300x1440$#");
            e.Cancel = true;
        }

        /// <summary>
        /// Checks format, then width, then height, then 1-bit indexed pixels, returning false at
        /// the first failure. For example, a 1440x300 BMP stored with 24-bit pixels passes the
        /// first three checks and fails the last one.
        /// </summary>
        private bool IsImageValid(string fileName)
        {
            // Image.FromFile throws on unreadable or non-image files; the FileOk handler catches
            // this and treats the file as invalid.
            Image image = Image.FromFile(fileName);
            if (!image.RawFormat.Equals(ImageFormat.Bmp))
            {
                return false;
            }

            if (image.Width != WIDTH_OF_NAMEPLATE)
            {
                return false;
            }

            if (image.Height != HEIGHT_OF_NAMEPLATE)
            {
                return false;
            }

            if (image.PixelFormat != PixelFormat.Format1bppIndexed)
            {
                return false;
            }

            return true;
        }
    }
}
