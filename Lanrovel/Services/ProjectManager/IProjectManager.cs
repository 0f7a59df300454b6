using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.ProjectManager
{
    /// <summary>
    /// The project's tree of elements and the data elements attached to them.
    /// </summary>
    [Service]
    public interface IProjectManager
    {
        IProjectElement GetParent(IProjectElement projectElement);

        T GetDataElement<T>(IProjectElement projectElement) where T : IDataElement, new();
    }
}
