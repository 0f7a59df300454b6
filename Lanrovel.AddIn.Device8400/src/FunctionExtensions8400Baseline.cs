#region Using directives

using System;
using System.Text;
using System.Windows.Forms;
using Lanrovel.AddIn.Device8400.Icon;
using Lanrovel.AddIn.Device8400.FunctionExtensions.FactorySettings;
using Lanrovel.Engineering;

using Lanrovel.Gui.GraphicsToolbox.ComponentModel.OperatingParameter;
using Lanrovel.Gui.GraphicsToolbox.ComponentModel.OperatingParameterSet;

using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.HelpManager;

using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;

using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.HelpManager.Documents;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Safety;

using Lanrovel.Model.LflManagement;

using Lanrovel.Services.DataTransferManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Password;
using Lanrovel.Model.DeviceCode;
using Lanrovel.Services.ApplicationController;

#endregion

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    public partial class FunctionExtensions8400Baseline :
        Gui.ParameterDialogs.Extensions.ParameterDialogExtensionAdapter,
                        Model.ProjectManager.INewParameterDialogExtension,
                        FactorySettings.IResetOptionsExtension,
                        Action.IActionFunctionExtension,
                        DataTransfer.IParameterTransferFunctionExtension,
                        Encoder.IEncoderFunctionExtension,
        CommonDialogs.IDialogFunctionExtension
    {
        #region Default Constructor

        /// <summary>
        /// default constructor
        /// </summary>
        public FunctionExtensions8400Baseline() { }

        #endregion
    }
}
