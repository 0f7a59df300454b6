/*
 * Supplies the diagnostic dialogs' pictures as static properties that each call Blank on every
 * read; nothing is cached, so each read returns a separate object that only the caller references.
 */
namespace Lanrovel.AddIn.DeviceI900.DiagnosticDialogs
{
    using System.Drawing;

    /// <summary>The diagnostic dialogs' pictures: blank placeholders, the art is not in the part.</summary>
    internal static class Images
    {
        /// <summary>
        /// Each call allocates a new 1x1 bitmap, so repeated reads of one property never return the
        /// same instance.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(1, 1);
        }

        internal static Bitmap Convert_V_to___75x50 => Blank();

        internal static Bitmap IO_Negation_25x20 => Blank();

        internal static Bitmap IO_No_Negation_25x20 => Blank();

        internal static Bitmap IO_diagnosis_AI_200x75 => Blank();

        internal static Bitmap IO_diagnosis_DI_200x125 => Blank();

        internal static Bitmap IO_diagnosis_DO_200x50 => Blank();

        internal static Bitmap IO_diagnosis_extension_500x375 => Blank();

        internal static Bitmap NOT_42x13 => Blank();

        internal static Bitmap NO_Negation_42x13 => Blank();

        internal static Bitmap i900_X3_150x200 => Blank();

        internal static Bitmap i900_x106_x107_200x200 => Blank();
    }
}
