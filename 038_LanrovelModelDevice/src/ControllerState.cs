namespace Lanrovel.Model.Device
{
    public enum ControllerState
    {
        /// <summary>
        /// Zero is the default, so an uninitialised value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Disabled = 1,
        Enabled = 2,
        None = Unknown,
    }
}
