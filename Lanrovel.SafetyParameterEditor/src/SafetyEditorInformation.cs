/*
 * Immutable bundle of the inputs for one device: its device information, the description file and
 * the adapters to use, each fixed at construction.
 */
using System.Collections.Generic;
using System.IO;
using Lanrovel.Safety.Adapters;

namespace Lanrovel.SafetyParameterEditor
{
    public class SafetyEditorInformation
    {
        #region Constructors

        public SafetyEditorInformation(
            ISafetyDeviceInformation deviceInformation,
            FileInfo descriptionFile,
            IEnumerable<ISafetyAdapter> adapters)
        {
            // Values are stored as given, with no null checks, so the getters can return null.
            this.DeviceInformation = deviceInformation;
            this.DescriptionFile = descriptionFile;
            this.Adapters = adapters;
        }

        #endregion

        #region Properties

        public ISafetyDeviceInformation DeviceInformation { get; }

        public FileInfo DescriptionFile { get; }

        public IEnumerable<ISafetyAdapter> Adapters { get; }

        #endregion
    }
}
