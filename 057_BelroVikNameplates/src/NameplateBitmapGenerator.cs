/*
 * Renders one side of a nameplate layout into a monochrome bitmap. Generate starts with a white
 * canvas and turns each content block's grid cell into a pixel rectangle based on the side's
 * column widths and row heights. It renders the block with ImageMagick at exactly that size,
 * either as an image or as text laid out by RichTextKit on a SkiaSharp surface, and draws it at
 * the rectangle's corner. Text placeholders of the form {key} are filled from the request data
 * first. The returned flag turns false when any block's text renders larger than its area, and the
 * final bitmap is converted to 1 bit per pixel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CoCon.Framework.Extensions;
using BelroVik.Nameplates.Models;
using ImageMagick;
using LiteDB;
using SkiaSharp;
using Topten.RichTextKit;

namespace BelroVik.Nameplates
{
    public class NameplateBitmapGenerator
    {
        /// <summary>
        /// Storage supplies block images by resource id when the caller passes none; the style
        /// manager turns a font family name into a Skia family, weight and width.
        /// </summary>
        public NameplateBitmapGenerator(ILiteStorage<string> storage, NameplateFontStyleManager styleManager)
        {
            _storage = storage;
            _styleManager = styleManager;
        }

        /// <summary>
        /// The optional images dictionary, keyed by resource id, is used instead of storage reads.
        /// The returned image is a clone, so it stays usable after the working bitmap is disposed.
        /// </summary>
        public Tuple<Image, bool> Generate(NameplateLayoutSide side, NameplateBitmapGenerationRequest request, Dictionary<string, MagickImage> images = null)
        {
            using (Bitmap bitmap = new Bitmap(request.Width, request.Height))
            {
                bool fontFit = true;
                Rectangle fullRect = new Rectangle(0, 0, request.Width, request.Height);
                using (Graphics gfx = Graphics.FromImage(bitmap))
                {
                    // The white fill is the background wherever no block covers the canvas.
                    gfx.FillRectangle(new SolidBrush(Color.White), fullRect);
                    foreach(NameplateLayoutContentBlock contentBlock in side.ContentBlocks)
                    {
                        // The block image is created at exactly this rectangle's size, so drawing
                        // it at rect.Location fills the cell without scaling.
                        Rectangle rect = GetImageRectangle(side, contentBlock, request.Width, request.Height);
                        Tuple<MagickImage, bool> generateImage = GenerateImage(contentBlock, rect.Width, rect.Height, request.Data, images);
                        // Once one block fails to fit, the flag stays false for the rest of the
                        // loop.
                        if (!generateImage.Item2)
                        {
                            fontFit = false;
                        }
                        // ImageMagick and System.Drawing share no pixel type, so the block goes
                        // through an in-memory BMP. The stream stays open while the decoded image
                        // is drawn, because Image.FromStream needs its stream for the image's
                        // lifetime.
                        using (MemoryStream updatedBitmapStream = new MemoryStream())
                        {
                            using (generateImage.Item1)
                            {
                                generateImage.Item1.Write(updatedBitmapStream);
                                // Rewinding to the start is required, because Write leaves the
                                // position at the end.
                                updatedBitmapStream.Position = 0;
                                using (Image image = Image.FromStream(updatedBitmapStream))
                                {
                                    gfx.DrawImage(image, rect.Location);
                                }
                            }
                        }
                    }
                    gfx.Save();
                }
                // Cloning to Format1bppIndexed produces the black-and-white result.
                return new Tuple<Image, bool>(bitmap.Clone(fullRect, PixelFormat.Format1bppIndexed), fontFit);
            }
        }

        /// <summary>
        /// Scales grid units to pixels in proportion to the page totals. For example, columns 1, 2
        /// and 1 (total 4), with a block at column 1 spanning 1 and a width of 400, give x =
        /// 400*1/4 = 100 and width = 400*2/4 = 200. Multiplying before dividing keeps integer
        /// truncation to the last step.
        /// </summary>
        public Rectangle GetImageRectangle(NameplateLayoutSide side, NameplateLayoutContentBlock contentBlock, int width, int height)
        {
            // Take(Column) sums the columns left of the block; Skip/Take sums the spanned columns,
            // stopping at the last column if the span runs past it.
            int imgX = Convert.ToInt32(side.Columns.Take(contentBlock.Column).Select(c => c.Width).Sum());
            int imgWidth = Convert.ToInt32(side.Columns.Skip(contentBlock.Column).Take(contentBlock.ColumnSpan).Select(c => c.Width).Sum());
            int pageWidth = Convert.ToInt32(side.Columns.Select(c => c.Width).Sum());

            int imgY = Convert.ToInt32(side.Rows.Take(contentBlock.Row).Select(c => c.Height).Sum());
            int imgHeight = Convert.ToInt32(side.Rows.Skip(contentBlock.Row).Take(contentBlock.RowSpan).Select(c => c.Height).Sum());
            int pageHeight = Convert.ToInt32(side.Rows.Select(c => c.Height).Sum());

            return new Rectangle(width * imgX / pageWidth, height * imgY / pageHeight, width * imgWidth / pageWidth, height * imgHeight / pageHeight);
        }        

        public Tuple<MagickImage, bool> GenerateImage(NameplateLayoutContentBlock contentBlock, int width, int height, List<KeyValuePair<string, string>> requestData, Dictionary<string, MagickImage> images = null)
        {
            // The background is white normally and black when the block is inverted, written as
            // the hex string ImageMagick accepts.
            Color color = contentBlock.IsColorInverted ? Color.Black : Color.White;
            string magickColor = $"#{color.R:X2}{color.G:X2}{color.B:X2}";
            bool fontFit = true;
            // BMP format makes the later Write produce data that Image.FromStream can read.
            MagickImage magickImage = new MagickImage(new MagickColor(magickColor), (uint)width, (uint)height)
            {
                Format = MagickFormat.Bmp
            };

            // An image resource takes precedence over text; a block with neither stays a plain
            // background and counts as fitting.
            if (!string.IsNullOrEmpty(contentBlock.ImageResourceId))
            {
                DrawContentImage(contentBlock, magickImage, images);
            }
            else if (contentBlock.Text != null)
            {
                fontFit = DrawContentText(contentBlock, magickImage, requestData);
            }
            return new Tuple<MagickImage, bool>(magickImage, fontFit);
        }

        /// <summary>
        /// Text that overflows is still composited, clipped by the canvas, and only reported
        /// through the returned flag.
        /// </summary>
        private bool DrawContentText(NameplateLayoutContentBlock contentBlock, MagickImage magickImage, List<KeyValuePair<string, string>> requestData)
        {
            string text = CreateContentText(contentBlock, requestData);
            // With auto size, a 60-pixel-high block gives (60-10)*0.7 = 35.
            int fontSize = CalculateFontSize(contentBlock, (int)magickImage.Height - 10);
            bool fit;
            using (Stream textStream = new MemoryStream())
            {
                // Text colors are the reverse of the block background: black on white normally,
                // white on black when inverted.
                DrawText(textStream, text, new Font(new FontFamily(contentBlock.Text.FontFamily), fontSize), contentBlock.IsColorInverted ? SKColors.White : SKColors.Black, contentBlock.IsColorInverted ? SKColors.Black : SKColors.White);
                textStream.Position = 0;
                using (MagickImage textImage = new MagickImage(textStream))
                {
                    fit = magickImage.Width >= textImage.Width && magickImage.Height >= textImage.Height;
                    var point = CreatePointD(contentBlock.HorizontalContentAlignment, textImage, magickImage);

                    magickImage.Composite(textImage, (int)point.X, (int)point.Y, CompositeOperator.Over);
                }
            }
            return fit;
        }

        /// <summary>
        /// The surface is sized to the measured text, so the encoded image's width and height are
        /// the text's extent, including the 10-pixel top margin. Only the family name and size of
        /// the font are used.
        /// </summary>
        private void DrawText(Stream stream, string text, Font font, SKColor textColor, SKColor backgroundColor)
        {
            NameplateFontStyle fontStyle = _styleManager.GetFontStyle(font.FontFamily.Name);

            RichString richText = new RichString().TextColor(textColor).Alignment(Topten.RichTextKit.TextAlignment.Center).MarginTop(10f);

            richText.Add(text, fontStyle.FontFamily, font.Size, (int)fontStyle.FontWeight, fontStyle.FontWidth);
            
            using (var surface = SKSurface.Create(new SKImageInfo((int)richText.MeasuredWidth, (int)richText.MeasuredHeight)))
            {
                using (var canvas = surface.Canvas)
                {
                    canvas.Clear(backgroundColor);
                    richText.Paint(canvas, new SKPoint(0f, 0f));

                    using (var image = surface.Snapshot())
                    {
                        using (var data = image.Encode())
                        {
                            data.AsStream().CopyTo(stream);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The content is always centered vertically. For a container 200 wide holding content 120
        /// wide, Left gives x=0, Right gives x=80 and the default gives 100-60=40. Content larger
        /// than the container gets negative offsets.
        /// </summary>
        private PointD CreatePointD(HorizontalContentAlignment alignment, MagickImage content, MagickImage container)
        {
            double x;
            var y = ((int)container.Height / 2) - ((int)content.Height / 2);
            switch (alignment)
            {
                case HorizontalContentAlignment.Left:
                    x = 0;
                    break;
                case HorizontalContentAlignment.Right:
                    x = (int)container.Width - (int)content.Width;
                    break;
                default:
                    x = ((int)container.Width / 2) - ((int)content.Width / 2);
                    break;
            }
            return new PointD(x, y);
        }

        /// <summary>
        /// Auto-sized text takes 70% of the available height; otherwise the fixed size is used
        /// whatever the area.
        /// </summary>
        private int CalculateFontSize(NameplateLayoutContentBlock contentBlock, int contentHeight)
        {
            if (!contentBlock.Text.AutoSize)
            {
                return contentBlock.Text.FontSize;
            }
            return (int)(contentHeight * 0.7);
        }

        /// <summary>
        /// FreeText wins over Format. With Format "{First} {Last}" and data First=Ann, Last=Lee,
        /// the text becomes "Ann Lee". Placeholders with no matching key stay as written. An empty
        /// result becomes a single space, so there is still something to measure.
        /// </summary>
        private static string CreateContentText(NameplateLayoutContentBlock contentBlock, List<KeyValuePair<string, string>> requestData)
        {
            string text = contentBlock.Text.FreeText ?? contentBlock.Text.Format;

            foreach (KeyValuePair<string, string> dataPair in requestData)
            {
                text = text.Replace("{" + dataPair.Key + "}", dataPair.Value);
            }
            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }
            return " ";
        }

        /// <summary>
        /// Supplied images are cloned, so the caller's dictionary entries are neither resized nor
        /// disposed. Only images read from storage are dithered.
        /// </summary>
        private void DrawContentImage(NameplateLayoutContentBlock contentBlock, MagickImage magickImage, Dictionary<string, MagickImage> images=null)
        {
            MagickImage contentImage;
            if ((images != null) && (images.Count > 0) && (images.ContainsKey(contentBlock.ImageResourceId)))
            {
                contentImage = (MagickImage)images[contentBlock.ImageResourceId].Clone();
                // ImageMagick's Resize keeps the aspect ratio, so the image can be smaller than
                // the box in one dimension, and alignment then places it.
                contentImage.Resize(magickImage.Width, magickImage.Height);
            }
            else
            {
                using (LiteFileStream<string> contentStream = _storage.OpenRead(contentBlock.ImageResourceId))
                {
                    contentImage = new MagickImage(contentStream);
                }

                contentImage.Resize(magickImage.Width, magickImage.Height);

                ApplyDither(contentImage);
            }
            // The finally block disposes the working image even if compositing throws.
            try
            {
                PointD point = CreatePointD(contentBlock.HorizontalContentAlignment, contentImage, magickImage);
                magickImage.Composite(contentImage, (int)point.X, (int)point.Y, CompositeOperator.Over);
            }
            finally
            {
                contentImage.Dispose();
            }
        }

        /// <summary>
        /// Converting to gray and applying an 8x8 ordered dither turns shades into dot patterns
        /// before the bitmap is reduced to 1 bit per pixel.
        /// </summary>
        private static void ApplyDither(MagickImage contentImage)
        {
            contentImage.ColorSpace = ColorSpace.Gray;
            contentImage.OrderedDither("8x8");
        }

        private readonly ILiteStorage<string> _storage;
        private readonly NameplateFontStyleManager _styleManager;
    }
}
