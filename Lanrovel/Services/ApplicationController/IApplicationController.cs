namespace Lanrovel.Services.ApplicationController
{
    using Lanrovel.Engineering;

    /// <summary>
    /// The program's run state: the switches it was started with.
    /// </summary>
    [Service]
    public interface IApplicationController
    {
        ApplicationSwitches Switches { get; }

        bool IsSwitchSet(ApplicationSwitches switches);
    }
}
