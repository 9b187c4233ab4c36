/*
 * Holds the editable layout of a synoptic for binding: canvas size, background colour, grid
 * settings and a background image with its size and offsets. Most setters call NotifyDirtyChanging
 * before storing, so edits mark the model dirty; grid size and grid visibility live in application
 * settings instead of fields. The constructor fills the fields directly from a stored synoptic and
 * decodes the image bytes, so loading raises no dirty or change notifications. The image width and
 * height setters keep the aspect ratio through a shared flag, and OpenImageFile, FillSynoptic and
 * ClearImage work by calling those setters.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using CoCon.Client.Framework.Components;
using System.IO;
using CoCon.RoomConfiguration.Properties;
using System.Windows.Media;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
  public class SynopticPropertiesViewModel : PropertyChangedWithDirtySupportBase
  {
    /// <summary>
    /// Set just before one image dimension setter writes the other, so the nested setter stores its
    /// value and returns instead of recomputing the first dimension and bouncing back and forth.
    /// </summary>
    private bool _isCorrelativeChange;

    #region Design Size

    private double _synopticWidth;
    public double SynopticWidth
    {
      get { return _synopticWidth; }
      set
      {
        NotifyDirtyChanging(() => SynopticWidth, value);
        _synopticWidth = value;
        NotifyOfPropertyChange(() => SynopticWidth);
      }
    }

    private double _synopticHeight;
    public double SynopticHeight
    {
      get { return _synopticHeight; }
      set
      {
        NotifyDirtyChanging(() => SynopticHeight, value);
        _synopticHeight = value;
        NotifyOfPropertyChange(() => SynopticHeight);
      }
    }

    #endregion

    #region Design Background

    private Color _synopticBackgroundColor;
    public Color SynopticBackgroundColor
    {
      get { return _synopticBackgroundColor; }
      set
      {
        NotifyDirtyChanging(() => SynopticBackgroundColor, value);
        _synopticBackgroundColor = value;
        NotifyOfPropertyChange(() => SynopticBackgroundColor);
      }
    }

    public int BackgroundGridSize
    {
      get { return Settings.Default.SynopticEditorGridSize; }
      set
      {
        NotifyDirtyChanging(() => BackgroundGridSize, value);
        Settings.Default.SynopticEditorGridSize = value;
        NotifyOfPropertyChange(() => BackgroundGridSize);
      }
    }

    public bool IsShowGrid
    {
      get { return Settings.Default.SynopticEditorShowGrid; }
      set
      {
        Settings.Default.SynopticEditorShowGrid = value;
        NotifyOfPropertyChange(() => IsShowGrid);
      }
    }

    private bool _isSnapToGrid;
    public bool IsSnapToGrid
    {
      get { return _isSnapToGrid; }
      set
      {
        _isSnapToGrid = value;
        NotifyOfPropertyChange(() => IsSnapToGrid);
      }
    }

    private double _backgroundImageHorizontalOffset;
    public double BackgroundImageHorizontalOffset
    {
      get { return _backgroundImageHorizontalOffset; }
      set
      {
        // Placement values cannot change while no image is loaded; the setter returns before
        // anything is marked dirty or announced.
        if (_backgroundImage == null) return;

        NotifyDirtyChanging(() => BackgroundImageHorizontalOffset, value);
        _backgroundImageHorizontalOffset = value;
        NotifyOfPropertyChange(() => BackgroundImageHorizontalOffset);
      }
    }

    private double _backgroundImageVerticalOffset;
    public double BackgroundImageVerticalOffset
    {
      get { return _backgroundImageVerticalOffset; }
      set
      {
        if (_backgroundImage == null) return;

        NotifyDirtyChanging(() => BackgroundImageVerticalOffset, value);
        _backgroundImageVerticalOffset = value;
        NotifyOfPropertyChange(() => BackgroundImageVerticalOffset);
      }
    }

    private double _backgroundImageWidth;
    public double BackgroundImageWidth
    {
      get { return _backgroundImageWidth; }
      set
      {
        if (_backgroundImage == null) return;

        NotifyDirtyChanging(() => BackgroundImageWidth, value);
        _backgroundImageWidth = value;
        NotifyOfPropertyChange(() => BackgroundImageWidth);

        // Reached when the other dimension's setter made this call: clear the flag and stop so the
        // pair is not recalculated again.
        if (_isCorrelativeChange)
        {
          _isCorrelativeChange = false;
          return;
        }

        if (IsKeepAspectRatio)
        {
          _isCorrelativeChange = true;
          // ar is the image's own width-to-height ratio, not its current display size; e.g. a
          // 1600x900 image gives 1.777..., so setting width 800 sets height to Math.Round(800 /
          // 1.777...) = 450.
          var ar = _backgroundImage.Width / _backgroundImage.Height;

          BackgroundImageHeight = Math.Round(BackgroundImageWidth / ar);
        }
      }
    }

    private double _backgroundImageHeight;
    public double BackgroundImageHeight
    {
      get { return _backgroundImageHeight; }
      set
      {
        if (_backgroundImage == null) return;

        NotifyDirtyChanging(() => BackgroundImageHeight, value);
        _backgroundImageHeight = value;
        NotifyOfPropertyChange(() => BackgroundImageHeight);

        if (_isCorrelativeChange)
        {
          _isCorrelativeChange = false;
          return;
        }

        if (IsKeepAspectRatio)
        {
          // Mirror of the width case: height 450 on a 1600x900 image sets width to Math.Round(450
          // * 1.777...) = 800.
          _isCorrelativeChange = true;
          var ar = _backgroundImage.Width / _backgroundImage.Height;

          BackgroundImageWidth = Math.Round(BackgroundImageHeight * ar);
        }
      }
    }

    private BitmapSource _backgroundImage;
    public BitmapSource BackgroundImage
    {
      get { return _backgroundImage; }
      set
      {
        NotifyDirtyChanging(() => BackgroundImage, value);
        _backgroundImage = value;
        NotifyOfPropertyChange(() => BackgroundImage);
      }
    }

    private bool _isKeepAspectRatio;
    public bool IsKeepAspectRatio
    {
      get { return _isKeepAspectRatio; }
      set
      {
        _isKeepAspectRatio = value;
        NotifyOfPropertyChange(() => IsKeepAspectRatio);
      }
    }
    #endregion

    public SynopticPropertiesViewModel(Client.Framework.Services.RoomConfiguration.RoomSynoptic.RoomSynoptic synoptic)
    {
      _synopticWidth = synoptic.Width;
      _synopticHeight = synoptic.Height;

      // A missing or empty colour falls back to white before it is parsed.
      var backgroundColor = string.IsNullOrEmpty(synoptic.BackgroundColor) ? "#FFFFFF" : synoptic.BackgroundColor;
      _synopticBackgroundColor = (Color)ColorConverter.ConvertFromString(backgroundColor);

      // Without a stored image the size and offsets stay 0 and the placement setters stay inert.
      if (synoptic.BackgroundImage != null)
      {
        _backgroundImage = getImageFromData(synoptic.BackgroundImage.Data);

        _backgroundImageWidth = synoptic.BackgroundImage.Width;
        _backgroundImageHeight = synoptic.BackgroundImage.Height;
        _backgroundImageHorizontalOffset = synoptic.BackgroundImage.HorizontalOffset;
        _backgroundImageVerticalOffset = synoptic.BackgroundImage.VerticalOffset;
      }

      _isKeepAspectRatio = false;
      _isCorrelativeChange = false;
    }

    #region Public properties methods

    public void OpenImageFile()
    {
      var fileDialog = new Microsoft.Win32.OpenFileDialog();
      var extensions = "Image";
      fileDialog.Filter = extensions + " | *.jpg;*.jpeg;*.bmp;*.png;*.ico;*.gif;*.fig";

      var res = fileDialog.ShowDialog();

      // ShowDialog returns a nullable bool; only an explicit true loads the file, while cancelling
      // leaves the current image unchanged.
      if (res == true)
      {
        var file = fileDialog.FileName;

        SetBackgroundImage(file);
      }
    }

    /// <summary>
    /// Fills synoptic background
    /// </summary>
    public void FillSynoptic()
    {
      if (BackgroundImage == null) return;

      BackgroundImageHorizontalOffset = 0;
      BackgroundImageVerticalOffset = 0;

      if (IsKeepAspectRatio) // Уменьшим изображение либо по ширине, либо по высоте в зависимости от ar
      {
        // Comparing the two ratios picks the limiting side; e.g. a 2:1 image on a 1000x800 canvas
        // (1.25) gets width 1000 and height 500, fitting inside without distortion. With the ratio
        // locked, each assignment also recomputes the other side through the setters.
        var backgroundImageAr = BackgroundImage.Width / BackgroundImage.Height;
        var synopticAr = SynopticWidth / SynopticHeight;

        if (backgroundImageAr > synopticAr)
        {
          BackgroundImageWidth = SynopticWidth;
          BackgroundImageHeight = Math.Abs(BackgroundImageWidth / backgroundImageAr);
        }
        else
        {
          BackgroundImageHeight = SynopticHeight;
          BackgroundImageWidth = Math.Abs(BackgroundImageHeight * backgroundImageAr);
        }
      }
      else // Заполняем синоптик изображением
      {
        // Without the ratio lock the image is stretched to match the canvas exactly.
        BackgroundImageWidth = SynopticWidth;
        BackgroundImageHeight = SynopticHeight;
      }
    }

    public void ClearImage()
    {
      if (BackgroundImage == null) return;

      BackgroundImage = null;

      IsKeepAspectRatio = false;
      BackgroundImageWidth = 0;
      BackgroundImageHeight = 0;
      BackgroundImageHorizontalOffset = 0;
      BackgroundImageVerticalOffset = 0;
    }

    #endregion

    #region Private methods

    private void SetBackgroundImage(string fileName)
    {
      // Фон сам по себе может быть очень большого разрешения
      // поэтому есть смысл на данном этапе сразу уменьшить его размер до 1920х1080
      var sourceImage = new BitmapImage(new Uri(fileName));
      // Images already within 1920x1080 come back unchanged; larger ones are scaled down keeping
      // their proportions.
      var thumbImage = GetThumbImage(sourceImage, 1920, 1080);

      BackgroundImage = thumbImage;

      // Display size starts at the thumbnail's pixel size; with the ratio lock on, setting width
      // already derives height before the next line sets it again.
      BackgroundImageWidth = thumbImage.PixelWidth;
      BackgroundImageHeight = thumbImage.PixelHeight;

      BackgroundImageHorizontalOffset = 0;
      BackgroundImageVerticalOffset = 0;
    }

    private static BitmapSource getImageFromData(byte[] data)
    {
      // Missing or empty data gives a null image, which keeps the placement setters from accepting
      // changes.
      if (data == null || data.Length == 0) return null;

      var memoryStream = new MemoryStream(data);

      memoryStream.Position = 0;

      // OnLoad decodes the whole stream during EndInit, so the bitmap no longer needs the stream
      // once it is closed below.
      var bitmapImage = new BitmapImage { CacheOption = BitmapCacheOption.OnLoad };
      bitmapImage.BeginInit();

      bitmapImage.StreamSource = new MemoryStream(memoryStream.ToArray());
      bitmapImage.EndInit();

      memoryStream.Close();
      memoryStream.Dispose();

      return bitmapImage;
    }

    /// <summary>
    /// Freezing makes the source immutable before its size and pixels are read.
    /// </summary>
    private BitmapSource GetThumbImage(BitmapSource source, int maxWidth = 100, int maxHeight = 100)
    {
      // Если размеры картинки не больше заданых, то просто возвращаем
      source.Freeze();

      var sourceWidth = source.PixelWidth;
      var sourceHeight = source.PixelHeight;

      if (sourceWidth <= maxWidth && sourceHeight <= maxHeight) return source;

      const int standardDpi = 96;
      int thumbWidth, thumbHeight;

      // The side that overshoots its limit relatively more is pinned to it and the other follows
      // by integer division; e.g. 3840x1600 into 1920x1080: 2.4 > 1.78, so width 1920 and height
      // 1920 * 1600 / 3840 = 800.
      if ((float)sourceWidth / sourceHeight > (float)maxWidth / maxHeight)
      {
        thumbWidth = maxWidth;
        thumbHeight = maxWidth * sourceHeight / sourceWidth;
      }
      else
      {
        thumbWidth = maxHeight * sourceWidth / sourceHeight;
        thumbHeight = maxHeight;
      }

      BitmapSource bt;

      // A 96 DPI source is scaled as it is; any other is copied into a new 96 DPI bitmap so its
      // device-independent size equals its pixel size.
      if ((int)source.DpiX == standardDpi && (int)source.DpiY == standardDpi)
      {
        bt = source;
      }
      else
      {
        // The stride follows the source's bits per pixel.
        var width = (sourceWidth * source.Format.BitsPerPixel + 7) / 8;
        // The buffer holds one stride-wide row per pixel row; e.g. 1000 pixels at 32 bits per
        // pixel give a stride of 4000 bytes.
        var pixels = new byte[width * sourceHeight];
        source.CopyPixels(pixels, width, 0);

        bt = BitmapSource.Create(sourceWidth, sourceHeight, standardDpi, standardDpi,
          source.Format, source.Palette, pixels, width);
      }

      // Per-axis factors map the source pixel size onto the thumbnail size computed above.
      var result = new TransformedBitmap(
        bt,
        new ScaleTransform((float)thumbWidth / sourceWidth, (float)thumbHeight / sourceHeight));

      // Frozen so the scaled bitmap cannot change afterwards and can be read from other threads.
      result.Freeze();

      return result;
    }

    #endregion
  }
}
