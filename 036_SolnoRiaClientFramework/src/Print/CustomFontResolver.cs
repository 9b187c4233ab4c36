/*
 * Maps font family requests to font files on disk so that PdfSharp can embed them. PdfSharp first
 * calls ResolveTypeface, which turns a family name and bold flag into a face name. It then passes
 * that face name to GetFont, which picks the matching .ttf file and returns its bytes through
 * LoadFontData. Each face name returned by ResolveTypeface has a matching case in GetFont.
 */
using PdfSharp.Fonts; // Font resolver
using System;
using System.IO;

namespace SolnoRia.ClientFramework.Print
{
    public class CustomFontResolver : IFontResolver
    {
        public string DefaultFontName
        {
            get { return "Calibri"; }
        }

        public byte[] GetFont(string faceName)
        {
            // Fonts are read from a Fonts folder under the process's current working directory, so
            // the result depends on where the process was started.
            string fontDirectory = Path.Combine(Directory.GetCurrentDirectory() ?? "", "Fonts");
            switch (faceName)
            {
                case "Calibri":
                    return LoadFontData(Path.Combine(fontDirectory, "calibri.ttf"));
                case "Calibrib":
                    return LoadFontData(Path.Combine(fontDirectory, "calibrib.ttf"));

                case "Microsoft Yahei":
                    return LoadFontData(Path.Combine(fontDirectory, "msyh.ttf"));
                case "Microsoft Yahei Bold":
                    return LoadFontData(Path.Combine(fontDirectory, "msyhb.ttf"));

                case "Malgun Gothic":
                    return LoadFontData(Path.Combine(fontDirectory, "malgun.ttf"));
                case "Malgun Gothic Bold":
                    return LoadFontData(Path.Combine(fontDirectory, "malgunbd.ttf"));

                case "Yu Gothic":
                    return LoadFontData(Path.Combine(fontDirectory, "YuGothic.ttf"));
                case "Yu Gothic Bold":
                    return LoadFontData(Path.Combine(fontDirectory, "YuGothic-Bold.ttf"));
            }

            // Any face name not matched above falls back to the regular Calibri file.
            return LoadFontData(Path.Combine(fontDirectory, "calibri.ttf"));
        }

        private byte[] LoadFontData(string fontPath)
        {
            // A missing file raises FileNotFoundException carrying the full path, rather than
            // returning null.
            if (File.Exists(fontPath))
            {
                return File.ReadAllBytes(fontPath);
            }
            throw new FileNotFoundException($"Font file '{fontPath}' not found.");
        }

        /// <summary>
        /// isItalic is never read, so italic requests get the upright face; for example ("Yu
        /// Gothic", true, true) resolves to "Yu Gothic Bold".
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            if(familyName.Equals("Calibri"))
            {
                if (!isBold)
                    return new FontResolverInfo("Calibri");
                else if (isBold)
                    return new FontResolverInfo("Calibrib");
            }

            if (familyName.Equals("Microsoft Yahei"))
            {
                if (!isBold)
                    return new FontResolverInfo("Microsoft Yahei");
                else if (isBold)
                    return new FontResolverInfo("Microsoft Yahei Bold");
            }

            if (familyName.Equals("Malgun Gothic"))
            {
                if (!isBold)
                    return new FontResolverInfo("Malgun Gothic");
                else if (isBold)
                    return new FontResolverInfo("Malgun Gothic Bold");
            }

            if (familyName.Equals("Yu Gothic"))
            {
                if (!isBold)
                    return new FontResolverInfo("Yu Gothic");
                else if (isBold)
                    return new FontResolverInfo("Yu Gothic Bold");
            }

            // Families other than the four above yield null; the Equals checks are exact and
            // case-sensitive, so "calibri" also yields null.
            return null;
        }
    }
}
