/*
 * Supplies the brake control page's pictures as static properties that each call Blank on every
 * read, so each read builds a fresh 1x1 bitmap. Nothing is cached, the caller holds the only
 * reference, and disposing one returned bitmap never affects another.
 */
namespace Lanrovel.AddIn.Device9400.Settings.BrakeControl
{
    using System.Drawing;

    /// <summary>The brake control page's pictures: blank placeholders, the art is not in the part.</summary>
    internal static class Images
    {
        /// <summary>
        /// Every call allocates a new bitmap, so two reads of the same property give distinct
        /// objects, and a reference comparison between them is always false.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(1, 1);
        }

        internal static Bitmap AddPoint => Blank();

        internal static Bitmap Brake => Blank();

        internal static Bitmap BrakeMotor => Blank();

        internal static Bitmap BrakeTestDiagram => Blank();

        internal static Bitmap BrakeTimeResponse => Blank();

        internal static Bitmap Cross_1234 => Blank();

        internal static Bitmap Cross_123_ => Blank();

        internal static Bitmap GrindBrakeDiagram => Blank();

        internal static Bitmap NOT_42x13 => Blank();

        internal static Bitmap Point_1_left => Blank();

        internal static Bitmap Point_1_right => Blank();

        internal static Bitmap Switch_2_off_50x75 => Blank();

        internal static Bitmap Switch_2_on_50x75 => Blank();

        internal static Bitmap Switch_2_unknown_50x75_160301 => Blank();

        internal static Bitmap ToraueFeedforwardControl => Blank();

        internal static Bitmap ToraueFeedforwardControlDiagram => Blank();

        internal static Bitmap brakeActivationInAutoMode => Blank();

        internal static Bitmap brakeDiagram => Blank();

        internal static Bitmap line1 => Blank();

        internal static Bitmap line2 => Blank();
    }
}
