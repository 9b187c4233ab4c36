// Stand-in for Topten.RichTextKit (not served by NuGet): a RichString of text runs, each in its own font and
// the colour set before it, laid out in lines (broken at '\n') with the paragraph's alignment and top margin,
// measured and painted with SkiaSharp. Only the members the nameplate renderer calls.
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;

namespace Topten.RichTextKit
{
    public enum TextAlignment
    {
        Auto,
        Left,
        Center,
        Right
    }

    public class RichString
    {
        private readonly List<Tuple<string, SKPaint>> _runs = new List<Tuple<string, SKPaint>>();
        private SKColor _textColor = SKColors.Black;
        private TextAlignment _alignment = TextAlignment.Auto;
        private float _marginTop;

        public RichString TextColor(SKColor color)
        {
            _textColor = color;
            return this;
        }

        public RichString Alignment(TextAlignment alignment)
        {
            _alignment = alignment;
            return this;
        }

        public RichString MarginTop(float margin)
        {
            _marginTop = margin;
            return this;
        }

        public RichString Add(string text, string fontFamily = null, float? fontSize = null, int? fontWeight = null, SKFontStyleWidth? fontWidth = null)
        {
            var style = new SKFontStyle(fontWeight ?? (int)SKFontStyleWeight.Normal, (int)(fontWidth ?? SKFontStyleWidth.Normal), SKFontStyleSlant.Upright);
            _runs.Add(Tuple.Create(text, new SKPaint
            {
                Typeface = SKTypeface.FromFamilyName(fontFamily, style),
                TextSize = fontSize ?? 16f,
                Color = _textColor,
                IsAntialias = true
            }));
            return this;
        }

        public float MeasuredWidth => Lines().Select(line => line.Sum(run => run.Item2.MeasureText(run.Item1))).DefaultIfEmpty(0f).Max();

        public float MeasuredHeight => _marginTop + Lines().Sum(LineHeight);

        /// <summary>
        /// Auto alignment is drawn here as Left, and each run is drawn with DrawText in its own
        /// typeface only, with no shaping and no font fallback. RichTextKit instead shapes text
        /// with HarfBuzz, falls back to other typefaces for missing glyphs, and takes Auto's side
        /// from the text direction.
        /// </summary>
        public void Paint(SKCanvas canvas, SKPoint position)
        {
            var width = MeasuredWidth;
            var top = position.Y + _marginTop;
            foreach (var line in Lines())
            {
                var lineWidth = line.Sum(run => run.Item2.MeasureText(run.Item1));
                var x = position.X + (_alignment == TextAlignment.Center ? (width - lineWidth) / 2 : _alignment == TextAlignment.Right ? width - lineWidth : 0f);
                var baseline = top - line.Select(run => run.Item2.FontMetrics.Ascent).DefaultIfEmpty(0f).Min();
                foreach (var run in line)
                {
                    canvas.DrawText(run.Item1, x, baseline, run.Item2);
                    x += run.Item2.MeasureText(run.Item1);
                }
                top += LineHeight(line);
            }
        }

        private static float LineHeight(List<Tuple<string, SKPaint>> line) => line.Select(run => run.Item2.FontSpacing).DefaultIfEmpty(0f).Max();

        /// <summary>
        /// The runs split into lines at each '\n'.
        /// </summary>
        private List<List<Tuple<string, SKPaint>>> Lines()
        {
            var lines = new List<List<Tuple<string, SKPaint>>> { new List<Tuple<string, SKPaint>>() };
            foreach (var run in _runs)
            {
                var parts = run.Item1.Split('\n');
                for (var i = 0; i < parts.Length; i++)
                {
                    if (i > 0)
                        lines.Add(new List<Tuple<string, SKPaint>>());
                    lines[lines.Count - 1].Add(Tuple.Create(parts[i], run.Item2));
                }
            }
            return lines;
        }
    }
}
