namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The devices a parameter list is uploaded and printed for.
    /// </summary>
    public enum DeviceSelection
    {
        Selected,
        All,
    }
}
