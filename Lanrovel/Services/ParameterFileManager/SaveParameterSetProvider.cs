namespace Lanrovel.Services.ParameterFileManager
{
    /// <summary>
    /// The provider of the saving of parameter sets; the upload options form imports its members statically (none
    /// of them is called yet: the file formats it offers are <see cref="FileFormat"/>).
    /// </summary>
    public static class SaveParameterSetProvider
    {
    }
}
