using System;
using System.IO;
using System.Windows.Forms;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    /// <summary>
    /// Answers the export and import requests for a safety controller: its data is neither exported
    /// nor imported as a parameter set or as all data, so the generic export and import are not
    /// offered for it.
    /// </summary>
    public class DataFunctionExtension : IExportDataFunctionExtension, IImportDataFunctionExtension
    {
        public object Context { get; set; }

        public bool SupportsExportParameterset(IDevice device) => false;

        public bool SupportsExportAllData(IDevice device) => false;

        public FileInfo ExportAllDataToLfl(IWin32Window owner, IDevice device)
        {
            throw new NotSupportedException();
        }

        public bool SupportsImportParameterset(IDevice device) => false;

        public bool SupportsImportAllData(IDevice device) => false;

        public void ImportAllData(IWin32Window owner, IDevice device)
        {
            throw new NotSupportedException();
        }
    }
}
