using Lanrovel.Engineering;
using Lanrovel.Services.ApplicationController;

namespace Lanrovel.Implementations.ApplicationController
{
    /// <summary>
    /// The switches the program runs with, in the main window's (control) frame.
    /// </summary>
    [Component]
    internal class ApplicationController : IApplicationController
    {
        public ApplicationSwitches Switches { get; set; }

        public bool IsSwitchSet(ApplicationSwitches switches) => (this.Switches & switches) == switches;

        public bool IsFixOnlineDevicesActive => this.IsSwitchSet(ApplicationSwitches.FixOnlineDevices);

        public ApplicationFrames ApplicationFrame => ApplicationFrames.Control;

        /// <summary>
        /// Set while the connections of the last session are restored.
        /// </summary>
        public bool IsRestoreConnectionsActive
        {
            get => this.isRestoreConnectionsActive;
            set
            {
                this.isRestoreConnectionsActive = value;
                this.IsRestoreConnectionsActiveChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public event System.EventHandler IsRestoreConnectionsActiveChanged;

        private bool isRestoreConnectionsActive;

        /// <summary>
        /// The running program's assembly name and version, and its title as the OEM settings give it: the tool
        /// that the device files name as their last writer.
        /// </summary>
        public string ApplicationName => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ApplicationController).Assembly).GetName().Name;

        public System.Version ApplicationVersion => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ApplicationController).Assembly).GetName().Version;

        public string ApplicationDisplayName => Lanrovel.Engineering.OEMManagement.OEMSettings.CurrentApplicationTitle ?? this.ApplicationName;
    }
}
