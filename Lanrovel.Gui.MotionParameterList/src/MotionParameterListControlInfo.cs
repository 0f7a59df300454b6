using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.MotionParameterList.Properties;

namespace Lanrovel.Gui.MotionParameterList
{
    /// <summary>
    /// Registers the parameter list under a fixed identifier and a localized display name.
    /// </summary>
    public class MotionParameterListControlInfo : IMotionControlInfo
    {
        /// <summary>
        /// The ID.
        /// </summary>
        public string Id => "MotionParameterListControl";

        /// <summary>
        /// The display name.
        /// </summary>
        public string DisplayName => Resources.ParameterList;

        /// <summary>
        /// Gets the control.
        /// </summary>
        /// <returns>The Control.</returns>
        public IMotionControl GetControl()
        {
            // Each call returns a new, uninitialized control.
            return new MotionParameterListControl();
        }

        /// <summary>
        /// Checks if dialog is valid
        /// </summary>
        /// <returns>Returns true if dialog Is valid or false otherweise</returns>
        public bool CheckDialog(string library, string version)
        {
            // Every library and version is accepted.
            return true;
        }
    }
}
