namespace Lanrovel.Oscilloscope2.Contracts.View
{
    /// <summary>
    /// Mouse cursor shape, set to Busy while work is in progress.
    /// </summary>
    public enum MouseCursorShape
    {
        Default,
        Busy,
        // The spellings of the parts that name the same shapes.
        Standard = Default,
        Idle = Default,
        Arrow = Default,
        DefaultCursor = Default,
        Wait = Busy,
        WaitCursor = Busy,
    }
}
