namespace Lanrovel.Model.JalreRioInstallation
{
    /// <summary>
    /// A program that the tool list offers to start.
    /// </summary>
    public interface INavigatorProgram : IProgram
    {
    }
}
