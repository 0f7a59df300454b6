using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for page of mechanic kinematic parameter of 3 axes SCARA group</summary>
    public class AxesGroupScara3MechanicDataInfo : IMotionControlInfo
    {
        /// <summary>The mechanic axes group data ID</summary>
        public string Id { get { return Resources.MechanicDataId; } }

        /// <summary>The mechanic axes group data name</summary>
        public string DisplayName { get { return Resources.MechanicDataName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Uses the shared MechanicData Id and name; the 3-axis SCARA page is picked only by
            // the control created here.
            return new AxesGroupScara3MechanicData();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Both arguments are ignored, so any library and version, even null, count as
            // compatible.
            return true;
        }
    }
}
