namespace Lanrovel.Datalogger.Implementations.Properties
{
    using System.Resources;

    /// <summary>
    /// The datalogger adapters' resources: the project's image and the image list of the parameter
    /// tree (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager => resourceManager ?? (resourceManager = new ResourceManager("Lanrovel.Datalogger.Implementations.Properties.Resources", typeof(Resources).Assembly));
    }
}
