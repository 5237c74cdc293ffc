// Stands in for the Syncfusion.Pdf font types (PdfFont, PdfStandardFont, PdfTrueTypeFont). Fonts
// are handed on to PDFsharp: a TrueType font comes from the stream the app gives, a standard font
// from the machine's fonts through fontconfig (fc-match). Nothing is downloaded.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public enum PdfFontFamily
    {
        Helvetica
    }

    [Flags]
    public enum PdfFontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4
    }

    public abstract class PdfFont
    {
        XFont xFont;

        protected PdfFont(float size, PdfFontStyle style)
        {
            Size = size;
            Style = style;
        }

        public float Size { get; }

        internal PdfFontStyle Style { get; }

        /// <summary>The line height of the font, in points.</summary>
        public float Height => (float)XFont.GetHeight();

        public SizeF MeasureString(string text)
        {
            var lines = TextLayout.Lines(text, this, 0);
            float width = 0;
            foreach (var line in lines)
            {
                width = Math.Max(width, TextLayout.Width(line, this));
            }
            return new SizeF(width, lines.Count * Height);
        }

        internal abstract string FamilyName { get; }

        internal XFont XFont
        {
            get
            {
                if (xFont == null)
                {
                    FontStore.EnsureResolver();
                    var style = XFontStyleEx.Regular;
                    if (Style.HasFlag(PdfFontStyle.Bold)) style |= XFontStyleEx.Bold;
                    if (Style.HasFlag(PdfFontStyle.Italic)) style |= XFontStyleEx.Italic;
                    if (Style.HasFlag(PdfFontStyle.Underline)) style |= XFontStyleEx.Underline;
                    xFont = new XFont(FamilyName, Size, style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
                }
                return xFont;
            }
        }
    }

    /// <summary>
    /// The family name is matched against the machine's fonts by fontconfig and that TrueType file
    /// is embedded, so the face may differ between machines; the Syncfusion standard font writes
    /// one of the PDF built-in fonts without embedding it.
    /// </summary>
    public class PdfStandardFont : PdfFont
    {
        readonly PdfFontFamily family;

        public PdfStandardFont(PdfFontFamily fontFamily, float size) : this(fontFamily, size, PdfFontStyle.Regular) { }

        public PdfStandardFont(PdfFontFamily fontFamily, float size, PdfFontStyle style) : base(size, style)
        {
            family = fontFamily;
        }

        internal override string FamilyName => family.ToString();
    }

    public class PdfTrueTypeFont : PdfFont
    {
        readonly string face;

        public PdfTrueTypeFont(Stream fontStream, float size) : this(fontStream, size, PdfFontStyle.Regular) { }

        public PdfTrueTypeFont(Stream fontStream, float size, PdfFontStyle style) : base(size, style)
        {
            face = FontStore.Register(fontStream);
        }

        internal override string FamilyName => face;
    }

    /// <summary>
    /// The PDFsharp font resolver: faces read from the app's streams, and the standard families
    /// mapped to the machine's fonts by fontconfig.
    /// </summary>
    internal class FontStore : IFontResolver
    {
        static readonly object gate = new object();
        static readonly Dictionary<string, byte[]> faces = new Dictionary<string, byte[]>();
        static readonly ConditionalWeakTable<Stream, string> streams = new ConditionalWeakTable<Stream, string>();

        internal static void EnsureResolver()
        {
            lock (gate)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new FontStore();
                }
            }
        }

        internal static string Register(Stream stream)
        {
            lock (gate)
            {
                if (streams.TryGetValue(stream, out var known))
                {
                    return known;
                }
                if (stream.CanSeek)
                {
                    stream.Position = 0;
                }
                var memory = new MemoryStream();
                stream.CopyTo(memory);
                var bytes = memory.ToArray();
                var name = "ttf-" + Convert.ToHexString(SHA1.HashData(bytes));
                faces[name] = bytes;
                streams.Add(stream, name);
                return name;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            lock (gate)
            {
                if (faces.ContainsKey(familyName))
                {
                    // One face per stream: bold and italic asked of it are simulated.
                    return new FontResolverInfo(familyName, isBold, isItalic);
                }
            }
            // PDFsharp embeds TrueType outlines, so fontconfig is asked for a TrueType face.
            var pattern = familyName + (isBold ? ":bold" : "") + (isItalic ? ":italic" : "") + ":fontformat=TrueType";
            return new FontResolverInfo("file:" + MachineFontFile(pattern));
        }

        public byte[] GetFont(string faceName)
        {
            lock (gate)
            {
                if (faces.TryGetValue(faceName, out var bytes))
                {
                    return bytes;
                }
            }
            return File.ReadAllBytes(faceName.Substring("file:".Length));
        }

        static string MachineFontFile(string pattern)
        {
            var info = new ProcessStartInfo("fc-match", new[] { "-f", "%{file}", pattern })
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using (var process = Process.Start(info))
            {
                var file = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                // If fontconfig finds no match or cannot be run, making or measuring text in a
                // standard font fails; the Syncfusion standard fonts need no font on the machine.
                if (process.ExitCode != 0 || !File.Exists(file))
                {
                    throw new InvalidOperationException($"fontconfig found no font file for '{pattern}'.");
                }
                return file;
            }
        }
    }
}
