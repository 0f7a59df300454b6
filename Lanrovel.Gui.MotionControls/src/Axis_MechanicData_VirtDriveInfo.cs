namespace Lanrovel.Gui.MotionControls
{
    /// <summary>
    /// Factory for the virtual drive panel. Id and DisplayName are the same resources the real
    /// drive factory returns.
    /// </summary>
    public class Axis_MechanicData_VirtDriveInfo : MotionControlBase.IMotionControlInfo
    {

        /// <summary>
        /// Returns unique identifier of the control
        /// </summary>
        public string Id
        {
            get { return Resources.MechanicDataId; }
        }

        /// <summary>
        /// Returns display name of the control
        /// </summary>
        public string DisplayName
        {
            get { return Resources.MechanicDataName; }
        }

        /// <summary>
        /// Returns new instance of the control
        /// </summary>
        public MotionControlBase.IMotionControl GetControl()
        {
            // Each call builds a new panel, so no state is shared between instances.
            return new Axis_MechanicData_VirtDrive();
        }

        /// <summary>
        /// Check Dialog
        /// </summary>
        public bool CheckDialog(string library, string version)
        {
            return true;
        }
    }
}
