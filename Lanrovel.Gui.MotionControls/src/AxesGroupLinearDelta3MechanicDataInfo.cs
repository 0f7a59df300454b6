using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for page of mechanic kinematic parameter of linear delta 3 axes group</summary>
    public class AxesGroupLinearDelta3MechanicDataInfo : IMotionControlInfo
    {
        /// <summary>The page ID</summary>
        public string Id { get { return Resources.MechanicDataId; } }

        /// <summary>The page name</summary>
        public string DisplayName { get { return Resources.MechanicDataName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            return new AxesGroupDrawingPage(Resources.LinearDelta3_3dof_Kinematikparameter_400Pxl);
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            return true;
        }
    }
}
