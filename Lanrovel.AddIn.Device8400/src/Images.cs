namespace Lanrovel.AddIn.Device8400
{
    using System.Drawing;

    /// <summary>
    /// The logbook's pictures of an entry's kind (written for the build: the art is missing, so each is a blank placeholder).
    /// </summary>
    internal static class Images
    {
        public static Bitmap Critical => new Bitmap(16, 16);

        public static Bitmap WarningHS => new Bitmap(16, 16);

        public static Bitmap Info => new Bitmap(16, 16);

        public static Bitmap Unknown => new Bitmap(16, 16);
    }
}
