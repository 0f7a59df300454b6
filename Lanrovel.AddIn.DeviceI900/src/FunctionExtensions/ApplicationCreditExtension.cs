/*
 * Reads the application credit count of the device held in Context from index 8210 subindex 2 on
 * the device itself. Each step that can fail (no index parameter service, no such parameter, a
 * read error, a value that won't convert) returns 0 instead of throwing.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    /// <inheritdoc cref="Lanrovel.FunctionExtensions.LFilesTransfer.IApplicationFilesTransferExtension" />
    internal class ApplicationCreditExtension : IApplicationFilesTransferExtension
    {
        #region Public Properties

        /// <inheritdoc />
        public object Context { get; set; }

        /// <inheritdoc cref="Lanrovel.FunctionExtensions.LFilesTransfer.IApplicationFilesTransferExtension.HasApplicationCredit" />
        public bool HasApplicationCredit => true;

        /// <inheritdoc cref="Lanrovel.FunctionExtensions.LFilesTransfer.IApplicationFilesTransferExtension.AvailableApplicationCredit" />
        public uint AvailableApplicationCredit
        {
            get
            {
                // Context must hold an IDevice, because any other object makes this cast throw.
                var device = (IDevice)this.Context;
                var parameterManager = SystemManager.GetService<IParameterManager>();
                var indexParamManager = SystemManager.GetService<IIndexParameterManager>();
                // Without the index parameter service the parameter can't be located, so no credit
                // is reported.
                if (indexParamManager == null)
                {return 0;}

                // Null means this device exposes no such parameter, which also counts as zero
                // credit.
                IIndexParameter param = indexParamManager.GetIndexParameter(device, 8210, 2);
                if (param == null)
                {return 0;}

                // Reads the live value from the device, not the value stored in the project.
                IParameterResult applicationCreditresult = parameterManager.Read(param, ParameterValueDataSource.Device);
                if (applicationCreditresult.HasError)
                {return 0;}

                uint creditsOnDevice;
                try
                {
                    // A value that is non-numeric, negative or above uint.MaxValue makes the
                    // conversion throw and gives 0. For example, a device value of 5 returns 5.
                    creditsOnDevice = Convert.ToUInt32(applicationCreditresult.ParameterValue.DeviceValue);
                }
                catch (Exception)
                {
                    return 0;
                }

                return creditsOnDevice;
            }
        }

        /// <inheritdoc />
        public bool ProfinetNameCheckRequired { get; } = false;

        #endregion
    }
}
