using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for the homing page of an axis</summary>
    public class Axis_HomingInfo : IMotionControlInfo
    {
        /// <summary>The page ID</summary>
        public string Id { get { return Resources.HomingId; } }

        /// <summary>The page name</summary>
        public string DisplayName { get { return Resources.HomingName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            return new Axis_Homing();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            return true;
        }
    }
}
