/*
 * Read-only target description: display text, target type and version, all strings.
 */
namespace Lanrovel.Model.ApplicationData
{
    public interface ITargetInfo
    {
        string DisplayInfo { get; }
        string TargetType { get; }
        string Version { get; }
    }
}
