/*
 * Describes the real-drive mechanic-data control to the motion-control framework: a resource-based
 * id and display name, plus a factory that creates a new control on each GetControl call.
 */
namespace Lanrovel.Gui.MotionControls
{
    public class Axis_MechanicData_RealDriveInfo : MotionControlBase.IMotionControlInfo
    {
        public string Id
        {
            get
            {
                return Resources.MechanicDataId;
            }
        }

        public string DisplayName
        {
            get
            {
                return Resources.MechanicDataName;
            }
        }

        public MotionControlBase.IMotionControl GetControl()
        {
            return new Axis_MechanicData_RealDrive();
        }

        /// <summary>
        /// Returns true without looking at library or version.
        /// </summary>
        public bool CheckDialog(string library, string version)
        {
            return true;
        }
    }
}
