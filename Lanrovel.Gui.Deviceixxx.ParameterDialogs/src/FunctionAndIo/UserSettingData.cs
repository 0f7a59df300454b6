/*
 * Per-device view settings for the function and I/O grid, kept as a project data element:
 * GetInstance fetches it from the project manager for the device, and Initialize sets the
 * defaults.
 */
using System.Diagnostics.CodeAnalysis;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Engineering;
using Lanrovel.Services.ProjectManager;


namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Implementation of an interface.")]
    internal class UserSettingData : IDataElement
    {
        public static UserSettingData GetInstance(IDevice device)
        {
            // The device is cast to IProjectElement, so a device that does not implement it throws
            // InvalidCastException.
            return SystemManager.GetService<IProjectManager>().GetDataElement<UserSettingData>((IProjectElement)device);
        }

        #region IDataElement
        public void Initialize(IProjectElement projectElement)
        {
            // Defaults: hide not-connected functions, sort by source input, leave functions
            // unsorted.
            this.HideNotConnectedFunctions = true;
            this.SourceInputSorted = true;  
            this.FunctionSorted = false;
        }
        #endregion

        public bool HideNotConnectedFunctions { get; set; }

        public bool SourceInputSorted { get; set; }

        public bool FunctionSorted { get; set; }
    }
}
