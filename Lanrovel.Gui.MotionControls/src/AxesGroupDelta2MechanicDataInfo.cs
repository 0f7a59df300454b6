using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for page of mechanic kinematic parameter of delta 2 axes group</summary>
    public class AxesGroupDelta2MechanicDataInfo : IMotionControlInfo
    {
        /// <summary>The mechanic axes group data ID</summary>
        public string Id { get { return Resources.MechanicDataId; } }

        /// <summary>The mechanic axes group data name</summary>
        public string DisplayName { get { return Resources.MechanicDataName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Each call builds a fresh delta 2 control. The Id is the shared MechanicData
            // resource, so it does not identify the kinematics type.
            return new AxesGroupDelta2MechanicData();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Always true; library and version are not examined and may be null.
            return true;
        }
    }
}
