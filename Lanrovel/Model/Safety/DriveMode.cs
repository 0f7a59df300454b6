namespace Lanrovel.Model.Safety
{
    /// <summary>
    /// The drive mode of a safety device; ModeUndefined, the default, means none was chosen.
    /// </summary>
    public enum DriveMode
    {
        ModeUndefined,
        Automatic,
        ManualReset
    }
}
