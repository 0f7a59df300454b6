namespace Lanrovel.AddIn.Device9400.FieldBus
{
    using System.Drawing;

    /// <summary>The fieldbus diagnosis controls' pictures: blank placeholders, the art is not in the part.</summary>
    internal static class Images
    {
        internal static Bitmap picAddressHW_Image => new Bitmap(1, 1);
    }
}
