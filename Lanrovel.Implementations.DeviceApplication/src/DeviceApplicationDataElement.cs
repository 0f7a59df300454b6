#region ***   Imported namespaces   ***

using Lanrovel.Engineering;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.ProjectManager;

#endregion ***   Imported namespaces   ***

namespace Lanrovel.Implementations.DeviceApplication
{
    /// <summary>
    /// Data element holding the device application of a project element
    /// </summary>
    internal class DeviceApplicationDataElement : IDataElement
    {
        #region delegated properties

        /// <summary>
        /// Reference to the device application
        /// </summary>
        public IDeviceApplication DeviceApplication { get; set; }

        #endregion delegated properties

        #region IProjectElementDataExtension Members

        /// <summary>
        /// Initialize the DeviceApplicationDataElement component
        /// </summary>
        /// <param name="projectElement">IProjectElement-instance</param>
        public void Initialize(IProjectElement projectElement)
        {
        }

        #endregion IProjectElementDataExtension Members
    }
}
