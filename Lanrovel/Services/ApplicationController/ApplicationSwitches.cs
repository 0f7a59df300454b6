using System;

namespace Lanrovel.Services.ApplicationController
{
    /// <summary>
    /// The modes the program runs in.
    /// </summary>
    [Flags]
    public enum ApplicationSwitches
    {
        None = 0,

        /// <summary>The list of online devices is fixed: devices are neither added nor removed.</summary>
        FixOnlineDevices = 1,

        /// <summary>The program only shows; it writes nothing to the devices.</summary>
        ViewOnlyMode = 2,

        /// <summary>The program is ending.</summary>
        Exit = 4
    }
}
