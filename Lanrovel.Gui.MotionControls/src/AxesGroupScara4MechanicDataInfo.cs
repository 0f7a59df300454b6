using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for page of mechanic kinematic parameter of 4 axes SCARA group</summary>
    public class AxesGroupScara4MechanicDataInfo : IMotionControlInfo
    {
        /// <summary>The mechanic axes group data ID</summary>
        public string Id { get { return Resources.MechanicDataId; } }

        /// <summary>The mechanic axes group data name</summary>
        public string DisplayName { get { return Resources.MechanicDataName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Id and DisplayName are the MechanicData resources that the other mechanic pages also
            // use. Only the control built here makes this the 4-axis SCARA page.
            return new AxesGroupScara4MechanicData();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Always true; neither argument is read, so null values pass as well.
            return true;
        }
    }
}
