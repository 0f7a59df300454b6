namespace Lanrovel.Model.ParameterFileManager
{
    /// <summary>
    /// The formats of parameter-set files that can be read.
    /// </summary>
    public enum ParameterSetFileFormat
    {
        /// <summary>A GDC parameter-set file.</summary>
        Gdc,

        /// <summary>An LDA device-application package.</summary>
        LDA,

        GDC = Gdc,
    }
}
