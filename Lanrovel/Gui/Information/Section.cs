namespace Lanrovel.Gui.Information
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// The text of a description warning (written for the build, from the i900 add-in's sections): a header and
    /// warning messages, each a format filled with its arguments; the messages form one RTF text, into which
    /// <see cref="FormatIcon"/> places a picture.
    /// </summary>
    public class Section
    {
        private readonly List<string> messages = new List<string>();

        /// <summary>Gets the header.</summary>
        public string Header { get; private set; }

        /// <summary>Gets the warning messages as one RTF text, a paragraph each.</summary>
        public string WarningMessage
        {
            get { return @"{\rtf1\ansi " + string.Join(@"\par ", messages) + "}"; }
        }

        public void SetHeader(string format, params object[] args)
        {
            Header = string.Format(CultureInfo.CurrentCulture, format, args);
        }

        public void AddWarningMessage(string format, params object[] args)
        {
            messages.Add(string.Format(CultureInfo.CurrentCulture, format, args).Replace("\r\n", @"\par ").Replace("\n", @"\par "));
        }

        /// <summary>The image as an RTF picture (PNG), to be given as an argument of a warning message.</summary>
        public static string FormatIcon(Icon icon)
        {
            if (icon == null)
            {
                return string.Empty;
            }

            using (var stream = new MemoryStream())
            {
                icon.ToBitmap().Save(stream, ImageFormat.Png);
                var text = new StringBuilder(@"{\pict\pngblip\picw").Append(icon.Width).Append(@"\pich").Append(icon.Height).Append(' ');
                foreach (var b in stream.ToArray())
                {
                    text.Append(b.ToString("x2", CultureInfo.InvariantCulture));
                }

                return text.Append('}').ToString();
            }
        }
    }
}
