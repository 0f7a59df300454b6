namespace Lanrovel.Oscilloscope2.Contracts.View
{
    /// <summary>
    /// Mouse cursor shape, set to Busy while work is in progress.
    /// </summary>
    public enum MouseCursorShape
    {
        Default,
        Busy,
    }
}
