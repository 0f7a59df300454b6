namespace Lanrovel.Model.DataTransferManager
{
    /// <summary>
    /// A transfer between the program and a device (parameter sets, service data, applications).
    /// </summary>
    public interface ITransfer
    {
    }
}
