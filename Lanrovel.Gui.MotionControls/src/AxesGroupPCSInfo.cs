using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for material pages of axes group</summary>
    public class AxesGroupPCSInfo : IMotionControlInfo
    {
        /// <summary>The PCS id</summary>
        public string Id { get { return Resources.PCSId; } }

        /// <summary>The PCS name</summary>
        public string DisplayName { get { return Resources.PCSName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // A new control per call, so state on one PCS page is never shared with another.
            return new AxesGroupPCS();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Never rejects a library; the parameters are ignored and may be null.
            return true;
        }
    }
}
