using System;

namespace SolnoRia.ClientFramework.Print.Pdf {
    /// <summary>
    /// Defines flags to pass to Render.
    /// </summary>
    /// <seealso cref="PdfDocument.Render(int,Graphics,float,float,Rectangle,PdfRenderFlags)"/>
    [Flags]
    public enum PdfRenderFlags {
        /// <summary>
        /// None is zero and combines with nothing; test other flags with HasFlag or a bitmask.
        /// </summary>
        None = 0,

        /// <summary>
        /// Renders form fill elements too. Specify to render as forms.
        /// </summary>
        ForPrinting = 0x0800,

        /// <summary>
        /// Renders the annotations. Specify to render annotations.
        /// </summary>
        Annotations = 0x0001,

        /// <summary>
        /// Renders text optimized for liquid crystal displays.
        /// LCDs are made up of little lights of various colors that are
        /// used to display images. An LCD pixel is half as wide as a normal
        /// screen pixel, by sampling the colors more accurately, PDFium can
        /// sometimes achieve better rendering text at high zoom levels.
        /// </summary>
        LcdText = 0x0002,

        /// <summary>
        /// Render without using the native text output available on some
        /// platforms.
        /// </summary>
        NoNativeText = 0x0004,

        /// <summary>
        /// Grayscale output. Specify to render in grayscale.
        /// </summary>
        Grayscale = 0x0008,

        /// <summary>
        /// Limit image cache size.
        /// </summary>
        LimitImageCacheSize = 0x0200,

        /// <summary>
        /// Always use halftone for image stretching.
        /// </summary>
        ForceHalftone = 0x0400,

        /// <summary>
        /// Make the rendered page a transparent one and then you can draw content on top of it.
        /// </summary>
        /// <remarks>
        /// When you use -1 for bgcolor to render the bitmap with a transparent alpha channel,
        /// you should specify FPDF_REVERSE_BYTE_ORDER unless you wish to extract the Native
        /// bitmap inside of the bitmap (to display or save the bitmap separately, for instance).
        /// If you want to display, it must be handled via GDI+ (System.Drawing.Image) or GDI (Graphics.GraphisHDC)
        /// that supports the RGBA (Windows configured alpha order) bitmap because functions on
        /// those handle it (color position is adjusted and then it is composited with a background) .
        /// </remarks>
        Transparent = 0x1000,

        /// <summary>
        /// Corrects the pixel values that returned from a function (such as FPDF_RenderPageBitmap)
        /// based on the requested display DPI setting. Specify to correct rendering.
        /// </summary>
        CorrectFromDpi = 0x2000
    }
}
