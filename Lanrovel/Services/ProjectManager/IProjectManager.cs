using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.ProjectManager
{
    /// <summary>
    /// The current project, its elements and the data elements kept per element.
    /// </summary>
    [Service]
    public interface IProjectManager
    {
        IProject CurrentProject { get; }

        ReadOnlyCollection<T> GetElementsByType<T>(IProjectElement parent, bool recursive) where T : class;

        T GetDataElement<T>(IProjectElement projectElement) where T : class, IDataElement, new();

        T GetDataElement<T>(IProjectElement projectElement, string key) where T : class, IDataElement, new();

        IDataElement RemoveDataElement(IProjectElement projectElement, string key);
    }
}
