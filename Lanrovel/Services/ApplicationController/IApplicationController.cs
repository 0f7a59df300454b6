using Lanrovel.Engineering;

namespace Lanrovel.Services.ApplicationController
{
    /// <summary>
    /// The program's switches (modes the program runs in).
    /// </summary>
    [Service]
    public interface IApplicationController
    {
        ApplicationSwitches Switches { get; set; }

        bool IsSwitchSet(ApplicationSwitches switches);

        bool IsFixOnlineDevicesActive { get; }

        ApplicationFrames ApplicationFrame { get; }

        bool IsRestoreConnectionsActive { get; }
    }
}
