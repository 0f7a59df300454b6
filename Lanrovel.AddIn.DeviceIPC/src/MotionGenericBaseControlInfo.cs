/*
 * Supplies the generic navigation page that MotionDiagnosisControl assigns to nodes without a
 * diagnosis control; GetControl builds a new page each call, and CheckDialog accepts any library
 * and version.
 */
using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.AddIn.DeviceIPC
{
    public class MotionGenericBaseControlInfo : IMotionControlInfo
    {
        public string Id
        {
            get { return "MotionNavigationBaseControl"; }
        }

        public string DisplayName
        {
            get { return ""; }
        }

        public IMotionControl GetControl()
        {
            return new MotionGenericBaseControl();
        }

        public bool CheckDialog(string library, string version)
        {
            return true;
        }
    }
}
