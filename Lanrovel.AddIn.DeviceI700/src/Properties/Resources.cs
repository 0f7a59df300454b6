namespace Lanrovel.AddIn.DeviceI700.Properties
{
    using System.Drawing;

    /// <summary>
    /// The add-in's resources (written for the build: the part's resources are missing; its picture is a blank placeholder).
    /// </summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("Lanrovel.AddIn.DeviceI700.Properties.Resources", typeof(Resources).Assembly);

        internal static string Unknown => ResourceManager.GetString("Unknown");

        internal static Bitmap info => new Bitmap(16, 16);
    }
}
