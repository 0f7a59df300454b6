using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for Motion-Control page of real servo drive</summary>
    public class Axis_Diagnosis_RealDriveInfo : IMotionControlInfo
    {
        /// <summary>The diagnosis ID</summary>
        public string Id { get { return Resources.DiagnosisId; } }

        /// <summary>The diagnosis name</summary>
        public string DisplayName { get { return Resources.DiagnosisName; } }
        
        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Same DiagnosisId as the axes group diagnosis page, so only the control built here
            // tells the two apart. A new instance is returned on every call.
            return new Axis_Diagnosis_RealDrive();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Accepts any library and version, including null, so this check never rejects a
            // library.
            return true;
        }      
    }
}
