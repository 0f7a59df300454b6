using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common
{
    public static class PackageExtensions
    {
        /// <summary>A main package is one of the product's own, marked so in its settings.</summary>
        public static bool IsMainPackage(this IPackage package) => package?.Settings?.Mode.HasFlag(PackageModeFlags.MainPackage) == true;
    }
}
