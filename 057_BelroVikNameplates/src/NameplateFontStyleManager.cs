/*
 * Splits a font name such as "Helvetica Ext Condensed Bold" into a base family name plus a Skia
 * weight and width. Known two-word style phrases are first joined into single words. Each
 * space-separated word is then tested as a weight or width, either by Skia enum name or through an
 * alias table. Words that are neither are kept in the family name, except those containing Italic
 * or Extended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BelroVik.Nameplates.Models;
using SkiaSharp;

namespace BelroVik.Nameplates
{
    public class NameplateFontStyleManager
    {
        /// <summary>
        /// Each entry has exactly two words; GetFontStyle splits them at the space into a start tag
        /// and an end tag.
        /// </summary>
        private string[] fontFamilyName = new string[]{"Ext Condensed", "Extra Condensed", "Ultra Bold", "Extra Bold" };
        /// <summary>
        /// These aliases map style words that are not SKFontStyleWeight names to the nearest
        /// weight.
        /// </summary>
        private Dictionary<string,SKFontStyleWeight> weightvaluePairs = new Dictionary<string, SKFontStyleWeight>()
        {
            { "UltraBold",SKFontStyleWeight.ExtraBold},
            {"SemiLight",SKFontStyleWeight.Light},
            {"Semilight",SKFontStyleWeight.Light},
            {"Heavy",SKFontStyleWeight.Black },
            {"Demi",SKFontStyleWeight.SemiBold }
        };
        private Dictionary<string, SKFontStyleWidth> widthvaluePairs = new Dictionary<string, SKFontStyleWidth>()
        {
            { "SemiConde", SKFontStyleWidth.SemiCondensed},
            {"SemiConden", SKFontStyleWidth.SemiCondensed },
            {"Cond", SKFontStyleWidth.Condensed },
            {"ExtCondensed",SKFontStyleWidth.ExtraCondensed },
            {"Compressed", SKFontStyleWidth.Condensed }
        };
        /// <summary>
        /// For example, "Helvetica Ext Condensed Bold" becomes "Helvetica ExtCondensed Bold".
        /// ExtCondensed maps to ExtraCondensed through the alias table and Bold matches the enum
        /// name, which leaves the family "Helvetica".
        /// </summary>
        public NameplateFontStyle GetFontStyle(string font)
        {
            string source = font;
            for (int i = 0; i < fontFamilyName.Length; i++)
            {
                if (source.Contains(fontFamilyName[i]))
                {
                    var styles = fontFamilyName[i].Split(' ');
                    source = GetFontName(source, styles[0], styles[1]);
                }
            }
            string[] fontStyles = source.Split(' ');
            // The first word always starts the family name, even when it is itself a style word.
            string fontName = fontStyles[0];
            SKFontStyleWeight fontWeight = SKFontStyleWeight.Normal;
            SKFontStyleWidth fontWidth = SKFontStyleWidth.Normal;
            for (int i = 0; i < fontStyles.Length; i++)
            {
                var weight = GetFontWeight(fontStyles[i]);
                var width = GetFontWidth(fontStyles[i]);
                if (weight != SKFontStyleWeight.Normal)
                {
                    fontWeight = weight;
                }
                if (width != SKFontStyleWidth.Normal)
                {
                    fontWidth = width;
                }
                // Italic and Extended words are dropped because the returned style has no slant
                // and the width is taken from other words.
                if (i > 0 && weight == SKFontStyleWeight.Normal && width == SKFontStyleWidth.Normal && !fontStyles[i].Contains("Italic") && !fontStyles[i].Contains("Extended"))
                {
                    fontName = fontName +" "+fontStyles[i];
                }
            }
            return new NameplateFontStyle { FontFamily = fontName, FontWeight = fontWeight, FontWidth = fontWidth };
        }
        private SKFontStyleWeight GetFontWeight(string fontStyle)
        {
            // The match is exact and case-sensitive against the enum member names.
            if (Enum.GetNames(typeof(SKFontStyleWeight)).Contains(fontStyle))
            {
                return (SKFontStyleWeight)Enum.Parse(typeof(SKFontStyleWeight), fontStyle);
            }
            if (weightvaluePairs.ContainsKey(fontStyle))
            {
                return weightvaluePairs[fontStyle];
            }
            return SKFontStyleWeight.Normal;
        }
        private SKFontStyleWidth GetFontWidth(string fontStyle)
        {
            if (Enum.GetNames(typeof(SKFontStyleWidth)).Contains(fontStyle))
            {
                return (SKFontStyleWidth)Enum.Parse(typeof(SKFontStyleWidth), fontStyle);
            }
            if (widthvaluePairs.ContainsKey(fontStyle))
            {
                return widthvaluePairs[fontStyle];
            }
            return SKFontStyleWidth.Normal;
        }
        /// <summary>
        /// The greedy (.*) removes everything between the first start tag and the last end tag, so
        /// "Extra  Bold" still joins into "ExtraBold".
        /// </summary>
        string GetFontName(string sourceString, string startTag, string endTage)
        {
            Regex rx= new Regex(string.Format("{0}(.*){1}", Regex.Escape(startTag), Regex.Escape(endTage)));
            return rx.Replace(sourceString, startTag+endTage);
        }

    }
}
