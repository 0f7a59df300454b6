using System;

namespace Lanrovel.Services.ApplicationController
{
    /// <summary>
    /// Switches of the running program.
    /// </summary>
    [Flags]
    public enum ApplicationSwitches
    {
        None = 0,
        Exit = 1
    }
}
