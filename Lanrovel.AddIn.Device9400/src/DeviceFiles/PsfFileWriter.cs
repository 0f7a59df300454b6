namespace Lanrovel.AddIn.Device9400.DeviceFiles
{
    using Lanrovel.Implementations.DeviceApplication.DeviceStrategies;

    /// <summary>Writes a 9400 parameter set file (Par000.psf): the program's PSF generator under the name the add-in uses.</summary>
    internal class PsfFileWriter : PsfFileGenerator
    {
    }
}
