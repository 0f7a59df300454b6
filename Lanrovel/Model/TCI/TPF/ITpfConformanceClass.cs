using Lanrovel.Engineering;

namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// The conformance class of a TPF file with its optional features.
    /// </summary>
    public interface ITpfConformanceClass
    {
        ConformanceClass ConformanceClass { get; }

        ReadOnlyCollection<string> OptionalFeatures { get; }
    }
}
