namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Tells the range of the progress that follows and what is being done.
    /// </summary>
    public delegate void ProgressLimitsChangedEventHandler(uint minimum, uint maximum, string text);
}
