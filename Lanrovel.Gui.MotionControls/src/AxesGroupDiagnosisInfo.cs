using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>Control information for Motion-Control page of axes group</summary>
    public class AxesGroupDiagnosisInfo : IMotionControlInfo
    {
        /// <summary>The diagnosis control ID</summary>
        public string Id { get { return Resources.DiagnosisId; } }

        /// <summary>The diagnosis control name</summary>
        public string DisplayName { get { return Resources.DiagnosisName; } }

        /// <summary>Gets the engineering control</summary>
        /// <returns>Engineering control</returns>
        public IMotionControl GetControl()
        {
            // Shares DiagnosisId and DiagnosisName with the real drive page. Each call builds a
            // fresh control and caches nothing.
            return new AxesGroupDiagnosis();
        }

        /// <summary>Checks the dialog and version</summary>
        /// <param name="library">Library name</param>
        /// <param name="version">Library version</param>
        /// <returns>Library is compatible</returns>
        public bool CheckDialog(string library, string version)
        {
            // Every library name and version passes, including null or empty strings.
            return true;
        }
    }
}
