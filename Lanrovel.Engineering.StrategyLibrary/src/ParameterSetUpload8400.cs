using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Password;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// The ParameterSetUpload for 8400
    /// For this device, a special sequence must be carried out before the upload can take place.
    /// A check is made to determine whether parameters are to be read whose values have to be read with controller inhibit set.
    /// If a parameter is there were: Check whether the controller is inhibited.
    /// <para>
    /// Changes compared with the default strategy:
    /// <list type="bullet">
    /// <item>Inhibited status check if necessary.</item>
    /// <item>Password protected parameters are omitted.</item>
    /// </list>
    /// </para>
    /// </summary>
    [StrategyComponent]
    public class ParameterSetUpload8400 : IParameterSetUpload, IDeviceStrategy
    {
        #region Fields

        /// <summary>
        /// The number of parameters to be read per iteration.
        /// </summary>
        private const int BlockSize = 32;

        /// <summary>
        /// Whether an abort has been requested.
        /// </summary>
        private bool aborted = false;
        #endregion


        #region properties

        /// <summary>
        /// Dependent service parameter manager.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Dependent service parameter communication.
        /// </summary>
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        /// <summary>
        /// Dependent service password manager.
        /// </summary>
        [Dependency]
        public IPasswordManager PasswordManager { get; set; }

        ///<inheritdoc cref="Lanrovel.Strategies.Device.IDeviceStrategy"/>
        public IDevice Device { get; set; }
        #endregion


        #region IParameterSetUpload implementation

        ///<inheritdoc cref="IParameterSetUpload.HasParameterSetUpload"/>
        public bool HasParameterSetUpload
        {
            get
            {
                return true;
            }
        }

        ///<inheritdoc cref="IParameterSetUpload.UploadParameterSet"/>
        public ReadOnlyCollection<IParameterValue> UploadParameterSet(IParameterSetTransferNotification notification)
        {
            // Resets a leftover abort from an earlier upload.
            aborted = false;

            // Upload
            var values = new List<IParameterValue>();

            // create list to hold parameters until the block size is achieved
            var paramApiObjectBlock = new List<IParameter>(BlockSize);

            // get all the parameters of the device
            var parameters = ParameterManager.GetParameters(Device);

            // check if the device is password protected
            List<CodeId> userMenuEntries = null;
            bool reducedTransfer = false;
            // Only a device that both has password functionality and is currently protected gets
            // the reduced parameter list.
            if (PasswordManager.HasPasswordFunctionality(Device) && PasswordManager.IsProtected(Device))
            {
                reducedTransfer = true;
                userMenuEntries = GetUserMenuUsedParameter(parameters);
            }

            var transferParameters = new List<IParameter>();
            // take only the parameters that can be read if password protected
            if (reducedTransfer)
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    IParameter param = parameters[i];
                    bool include = true;
                    // Despite its name, IsParameterProtectedByPassword returns true for parameters
                    // that may be saved. With this negation, only those parameters are dropped
                    // from a protected upload.
                    if (reducedTransfer && IsParameterProtectedByPassword(param, userMenuEntries))
                    {
                        include = false;
                    }

                    if (include)
                    {
                        transferParameters.Add(param);
                    }
                }
            }
            else
            {
                transferParameters = parameters.ToList();
            }

            // go through all the parameters and read them from the device
            for (int i = 0; i < transferParameters.Count; i++)
            {
                IParameter param = transferParameters[i];

                paramApiObjectBlock.Add(param);
                // read the parameters if the block is full
                if ((paramApiObjectBlock.Count >= BlockSize) ||
                    (i == (transferParameters.Count - 1)))
                {
                    foreach (var result in ParameterManager.Read(paramApiObjectBlock))
                    {
                        // in case of an error signalise the notification, otherwise add the value to the list
                        if (result.HasError)
                        {
                            // A failed read only raises a notification; that parameter is missing
                            // from the result, so the result can hold fewer values than were
                            // requested.
                            notification.NotifyError(result);
                        }
                        else
                        {
                            values.Add(result.ParameterValue);
                        }
                    }

                    // empty the current block
                    paramApiObjectBlock.Clear();

                    // signalise the progress
                    notification.NotifyProgress(i + 1, transferParameters.Count, "");

                    // Abort is checked only after a full block, so up to 32 more reads can happen
                    // after Abort. The caller then gets null, not a partial list.
                    if (aborted)
                    {
                        return null;
                    }
                }
            }

            return new ReadOnlyCollection<IParameterValue>(values);
        }

        ///<inheritdoc cref="IParameterSetUpload.Abort"/>
        public void Abort()
        {
            this.aborted = true;
        }
        #endregion


        #region private methods

        /// <summary>
        /// Returns true when the parameter may be saved. Non-code parameters always return true.
        /// </summary>
        private static bool IsParameterProtectedByPassword(IParameter parameter, List<CodeId> userMenuEntries)
        {
            bool saveParameter = true;
            // Any single rule below sets the result to false; none sets it back to true.
            if (parameter is ICodeParameter codeParameter)
            {
                if (userMenuEntries != null && userMenuEntries.Any(o => o.Code == codeParameter.Code && o.SubCode == codeParameter.SubCode))
                {
                    saveParameter = false;
                }

                // not all parameters of the 10.0 and 14.0 groups : [2/1] [2/6] [2/11]
                if (codeParameter.Code == 2)
                {
                    // Only subcodes 1, 6 and 11 of code 2 are kept; every other code 2 entry is
                    // excluded.
                    if ((codeParameter.SubCode != 1) && (codeParameter.SubCode != 6) && (codeParameter.SubCode != 11))
                    {
                        saveParameter = false;
                    }
                }
                // parameters of the group 15.0 are not saved [505/1] [505/2] [505/3]
                if (codeParameter.Code == 505 || codeParameter.Code == 506 || codeParameter.Code == 507)
                {
                    saveParameter = false;
                }
                // User menu not saved [517/1]
                if (codeParameter.Code == 517)
                {
                    saveParameter = false;
                }
                // Parameters with read access are not save e.g. [400/1]
                if (!codeParameter.Attributes.HasWriteAccess())
                {
                    saveParameter = false;
                }
            }
            return saveParameter;
        }

        /// <summary>
        /// Read all the parameters that are in the Usermenu.
        /// </summary>
        /// <param name="allParameters">The list of all the known parameters of the device.</param>
        /// <returns>The user menu code in format Lxxxyyy (C000/000).</returns>
        private List<CodeId> GetUserMenuUsedParameter(ReadOnlyCollection<IParameter> allParameters)
        {
            var result = new List<CodeId>();

            // Check the UserMenu parameters, if one read with C517/1
            for (int i = 0; i < allParameters.Count; i++)
            {
                if (!((allParameters[i] is ICodeParameter paramReadResult) && (paramReadResult.Code == 517)))
                {
                    continue;
                }
                var readResult = ParameterManager.Read(allParameters[i]);
                if (readResult.HasError || readResult.ParameterValue == null || readResult.ParameterValue.Value == null)
                {
                    continue;
                }
                double userParameter = Convert.ToDouble(readResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                if (userParameter == 0)
                {
                    continue;
                }

                // The code is the whole part and the subcode the rounded fraction in thousandths.
                // Example: 12.345 gives code 12 and subcode round(345.0...) = 345.
                int code = (int)userParameter;
                int subCode = Convert.ToInt32((userParameter - code) * 1000);

                result.Add(new CodeId(code, subCode));
            }

            return result;
        }

        #endregion

    }
}
