namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// A project element that the connection manager can connect to a device online.
    /// </summary>
    public interface IConnectableElement : IProjectElement
    {
    }

    /// <summary>
    /// A device found online whose type could not be identified.
    /// </summary>
    public interface IUnidentifiedDevice : IConnectableElement, IProjectElement
    {
    }
}
