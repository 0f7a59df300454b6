using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for material pages of axes group</summary>
    public class AxesGroupToolsInfo : IMotionControlInfo
    {
        /// <summary>The Tools ID</summary>
        public string Id { get { return Resources.ToolsId; } }

        /// <summary>The Tools Name</summary>
        public string DisplayName { get { return Resources.ToolsName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Each call creates a separate tools control; nothing is cached here.
            return new AxesGroupTools();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Always true, whatever library and version are passed, null included.
            return true;
        }
    }
}
