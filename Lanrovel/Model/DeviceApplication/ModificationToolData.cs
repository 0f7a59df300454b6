using System;

namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The tool that creates or changes a device application, stamped into it on save.
    /// </summary>
    public class ModificationToolData
    {
        public ModificationToolData(string toolName, Version toolVersion)
        {
            ToolName = toolName;
            ToolVersion = toolVersion;
        }

        public string ToolName { get; private set; }

        public Version ToolVersion { get; private set; }

        public string ToolInformation { get; set; }
    }
}
