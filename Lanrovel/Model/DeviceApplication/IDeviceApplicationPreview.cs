namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The preview of a device application file (.lda), read without opening the whole file.
    /// </summary>
    public interface IDeviceApplicationPreview
    {
        string EncodedType { get; }
    }
}
