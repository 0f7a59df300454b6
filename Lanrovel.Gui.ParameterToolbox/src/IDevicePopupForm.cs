namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The contract of a pop-up form that edits parameters of one device.
    /// </summary>
    public interface IDevicePopupForm
    {
    }
}
