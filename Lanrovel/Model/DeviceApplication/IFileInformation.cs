namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// A file embedded in a device application.
    /// </summary>
    public interface IFileInformation
    {
        string FileName { get; }

        FileType FileType { get; }
    }
}
