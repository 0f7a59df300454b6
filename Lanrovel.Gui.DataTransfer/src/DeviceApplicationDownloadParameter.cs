using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Device;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Services.LforceFilesTransfer;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// How the program downloads a device application: over the way the device's own download takes, as
    /// application 1, with its safety files, as this program (EASY Starter) names itself to the download.
    /// </summary>
    public class DeviceApplicationDownloadParameter : ILforceProjectsFilesDownloadParameter
    {
        private static readonly Guid EasyStarterToolId = new Guid("5133CC2D-4BE9-4409-BDB1-B37EF7868C8F");

        public DeviceApplicationDownloadParameter(IDevice device)
        {
            DownloadCommunication = SystemManager.GetService<ILforceProjectFilesDownload>().NonBusServerCommunicationType(device);
        }

        public NonBusServerCommunication DownloadCommunication { get; }

        public uint ApplicationNumber => 1;

        public string Ip => null;

        public string User => string.Empty;

        public object Authentication => null;

        public bool BackUp => false;

        public IDataContentDescription BackUpData => null;

        public IDictionary<string, int> Timeouts => null;

        public bool LoadSafety => true;

        public Guid ToolId => EasyStarterToolId;

        public bool AllowUnexpectedModuleConfiguration => false;

        public string RecommendationForCheckPdoModulesError => null;

        public string RecommendationForCheckModulesError => null;
    }
}
