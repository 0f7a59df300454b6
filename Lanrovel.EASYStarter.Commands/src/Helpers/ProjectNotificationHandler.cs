using System.Windows.Forms;
using Lanrovel.Model.ApplicationLogic;

namespace Lanrovel.EASYStarter.Commands.Helpers
{
    /// <summary>
    /// Reports the errors of opening and saving project data to the user, over the main window.
    /// </summary>
    internal class ProjectNotificationHandler : IProjectNotificationHandler
    {
        private readonly IWin32Window owner;

        public ProjectNotificationHandler(IWin32Window owner)
        {
            this.owner = owner;
        }

        public bool HasErrors { get; private set; }

        public void NotifyProgress(int current, int max, string message)
        {
        }

        public void NotifyError(string message)
        {
            HasErrors = true;
            MessageBox.Show(owner, message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void NotifyFinished()
        {
        }
    }
}
