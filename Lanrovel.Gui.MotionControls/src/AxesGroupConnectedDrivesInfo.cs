using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for material pages of axes group</summary>
    public class AxesGroupConnectedDrivesInfo : IMotionControlInfo
    {
        /// <summary>The Connected drives ID</summary>
        public string Id { get { return Resources.ConnectedDrivesId; } }

        /// <summary>The Connected drives Name</summary>
        public string DisplayName { get { return Resources.ConnectedDrivesId; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Returns a new control each time; callers get no shared instance between calls.
            return new AxesGroupConnectedDrives();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Library and version are ignored, so every combination, null included, is reported
            // compatible.
            return true;
        }
    }
}
