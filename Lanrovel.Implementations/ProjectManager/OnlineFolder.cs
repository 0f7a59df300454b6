/*
 * A project element carrying only the display name it is created with.
 */
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    internal class OnlineFolder : ProjectElement, IOnlineFolder
    {
        public OnlineFolder(string displayName)
            : base(displayName)
        {
        }
    }
}
