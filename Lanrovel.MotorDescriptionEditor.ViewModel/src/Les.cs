namespace Lanrovel.MotorDescriptionEditor
{
    using Lanrovel.Engineering;
    using Lanrovel.Services.PackageBuilder;

    /// <summary>
    /// The editor's access to the services of the engineering system it runs in.
    /// </summary>
    internal static class Les
    {
        public static IPackageBuilder PackageBuilder => SystemManager.GetService<IPackageBuilder>();
    }
}
