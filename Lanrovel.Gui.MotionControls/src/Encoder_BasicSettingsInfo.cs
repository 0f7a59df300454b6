/*
 * Registers the encoder basic-settings page with the motion menu: a resource-based id and name, a
 * new Encoder_BasicSettings for each GetControl call, and acceptance of every library and version.
 */
using Lanrovel.Gui.MotionControlBase;
using System.Windows.Forms;

namespace Lanrovel.Gui.MotionControls
{
    public class Encoder_BasicSettingsInfo : IMotionControlInfo
    {
        public string Id
        {
            get { return Resources.BasicSettingsId; }
        }

        public string DisplayName
        {
            get { return Resources.BasicSettingsName ; }
        }

        public IMotionControl GetControl()
        {
            return new Encoder_BasicSettings();
        }

        public bool CheckDialog(string library, string version)
        {
            return true;
        }
    }
}
