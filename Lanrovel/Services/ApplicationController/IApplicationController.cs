using Lanrovel.Engineering;

namespace Lanrovel.Services.ApplicationController
{
    /// <summary>
    /// Controls the running program.
    /// </summary>
    [Service]
    public interface IApplicationController
    {
        ApplicationSwitches Switches { get; set; }
    }
}
