/*
 * Mutable holder for the display text, target type and version that BinProgramData fills.
 */
namespace Lanrovel.Implementations.ApplicationData
{
    using Lanrovel.Model.ApplicationData;

    internal class TargetInfo : ITargetInfo
    {
        public string DisplayInfo { get; set; }
        public string TargetType { get; set; }
        public string Version { get; set; }
    }
}
