namespace Lanrovel.AddIn.DeviceI900.ApplicationUpload
{
    /// <summary>
    /// The write options of an i900 device application upload (written for the build from its callers:
    /// the upload sets them once for all its transfers before the files are written).
    /// </summary>
    public class WriteDeviceApplicationFileOptions
    {
    }
}
