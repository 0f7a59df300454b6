namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// A device application (LDA package) opened for its contents.
    /// </summary>
    public interface IDeviceApplication
    {
        IParameterset Parameterset { get; }

        ILoaderConfiguration LoaderConfiguration { get; }

        string SafetyParameterSetFileName { get; }

        string SafetyDownloadPasswordFileName { get; }

        string SafetyLoaderPasswordFileName { get; }

        System.IO.FileInfo File { get; }
    }
}
