namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The options a device family gives for writing a device application (.lda) file.
    /// </summary>
    public interface ILdaOptions
    {
    }
}
