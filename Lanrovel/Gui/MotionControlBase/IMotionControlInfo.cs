namespace Lanrovel.Gui.MotionControlBase
{
    /// <summary>
    /// Describes one motion page (an axis or axes-group settings or diagnosis page) and creates it.
    /// </summary>
    public interface IMotionControlInfo
    {
        string Id { get; }

        string DisplayName { get; }

        IMotionControl GetControl();

        /// <summary>
        /// Whether the page fits the motion library and version the controller runs.
        /// </summary>
        bool CheckDialog(string library, string version);
    }
}
