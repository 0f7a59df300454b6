using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.Navigator
{
    /// <summary>
    /// The project tree of the program.
    /// </summary>
    [Service]
    public interface INavigator
    {
        void SelectElement(IProjectElement element);
    }
}
