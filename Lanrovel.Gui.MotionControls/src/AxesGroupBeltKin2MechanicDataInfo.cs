using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for page of mechanic kinematic parameter of belt kinematic 2 axes group</summary>
    public class AxesGroupBeltKin2MechanicDataInfo : IMotionControlInfo
    {
        /// <summary>The mechanic axes group data ID</summary>
        public string Id { get { return Resources.MechanicDataId; } }

        /// <summary>The mechanic axes group data name</summary>
        public string DisplayName { get { return Resources.MechanicDataName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Returns a new belt kinematic control each time. The Id and DisplayName are the same
            // MechanicData resources the SCARA and delta pages use.
            return new AxesGroupBeltKin2MechanicData();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Never refuses a library; null or empty library and version strings also return true.
            return true;
        }
    }
}
