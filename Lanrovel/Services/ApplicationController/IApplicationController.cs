using Lanrovel.Engineering;

namespace Lanrovel.Services.ApplicationController
{
    /// <summary>
    /// The program's frame and start options, and the switches it runs with.
    /// </summary>
    [Service]
    public interface IApplicationController
    {
        ApplicationFrames ApplicationFrame { get; }

        bool IsRestoreConnectionsActive { get; }

        event System.EventHandler IsRestoreConnectionsActiveChanged;

        bool IsFixOnlineDevicesActive { get; }

        ApplicationSwitches Switches { get; set; }

        bool IsSwitchSet(ApplicationSwitches switches);

        string ApplicationName { get; }

        System.Version ApplicationVersion { get; }

        string ApplicationDisplayName { get; }
    }
}
