namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// The conformance class of the tool calling interface that a TPF file asks for.
    /// </summary>
    public enum ConformanceClass
    {
        Basic,
        Extended
    }
}
