/*
 * Registers the brake page with the motion menu: a resource-based id and name, a new Axis_Brake
 * for each GetControl call, and acceptance of every library and version.
 */
using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    public class Axis_BrakeInfo:IMotionControlInfo
    {
        public string Id
        {
            get { return Resources.BrakeId; }
        }

        public string DisplayName
        {
            get { return Resources.BrakeName; }
        }

        public IMotionControl GetControl()
        {
            return new Axis_Brake();
        }

        public bool CheckDialog(string library, string version)
        {
            return true;
        }
    }
}
