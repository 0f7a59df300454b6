namespace Lanrovel.Datalogger.Core.Properties
{
    using System.Drawing;

    /// <summary>
    /// The datalogger core's images: the channels' curve symbols and the dialogs' icon. The art
    /// is missing; each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Ch1 => Blank();
        internal static Bitmap Ch2 => Blank();
        internal static Bitmap Ch3 => Blank();
        internal static Bitmap Ch4 => Blank();
        internal static Bitmap Ch5 => Blank();
        internal static Bitmap Ch6 => Blank();
        internal static Bitmap Ch7 => Blank();
        internal static Bitmap Ch8 => Blank();

        internal static Icon Icon => Icon.FromHandle(Blank().GetHicon());

        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }
    }
}
