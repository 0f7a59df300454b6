using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for basic settings page of axes group</summary>
    public class AxesGroupBasicSettingsInfo : IMotionControlInfo
    {
        /// <summary>The basic settings ID</summary>
        public string Id { get { return Resources.BasicSettingsId; } }

        /// <summary>The basic settings name</summary>
        public string DisplayName { get { return Resources.BasicSettingsName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // A new basic settings control is created on every call and no instance is reused.
            return new AxesGroupBasicSettings();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Unconditionally compatible; library and version are not read, so null or empty
            // values also pass.
            return true;
        }
    }
}
