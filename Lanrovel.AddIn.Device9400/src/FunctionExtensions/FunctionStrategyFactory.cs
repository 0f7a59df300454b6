/*
 * Hands out the 9400 add-in's function strategies by requested interface type. A device context
 * that EncodedTypeEquator does not classify as 9400 yields null for every type. A device
 * application preview whose encoded type does not start with "E94" yields null for every type
 * except the description-status and feedback strategies, which are checked before it. Each
 * matching branch creates a new strategy with the device as Device or Context, and types not
 * listed return null.
 */
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.FunctionExtensions.UserMenu;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Gui.Information;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.Encoder;
using Lanrovel.Services.Motor;
using System;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    class FunctionStrategyFactory : IFunctionStrategyFactory
    {
        #region Private functions
        private readonly EncodedTypeEquator encodedType = new EncodedTypeEquator();
        #endregion

        #region Implementation of IFunctionStrategyFactory
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            // A null or non-device context leaves device null: the 9400 check is skipped and
            // strategies are created with a null device.
            var device = context as IDevice;
            if (device != null && !encodedType.Is9400(device)) return null;
            if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
            {
                return new DeviceDescriptionStatusExtension { Device = device } as TStrategyType;
            }
            if (typeof(TStrategyType) == typeof(IFeedbackCommissioningExtension))
            {
                return new FeedbackCommissioningExtension { Context = device } as TStrategyType;
            }
            var devicePreview = context as IDeviceApplicationPreview;
            // Coming after the first two branches, this check lets a preview with a type outside
            // "E94" still receive the description-status and feedback strategies. The comparison
            // ignores case.
            if (devicePreview != null && !devicePreview.EncodedType.StartsWith("E94", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }   
            if (typeof(TStrategyType) == typeof(IApplicationFilesTransferExtension))
            {
                return new ApplicationFilesTransferExtension { Device = device } as TStrategyType;
            }
            if (typeof(TStrategyType) == typeof(IMotorThermalSensorCommissioningExtension))
            {
                return new MotorThermalSensorCommissioningExtension { Context = device } as TStrategyType;
            }
            if (typeof(TStrategyType) == typeof(IIdentificationObjectsFunctionExtension))
            {
                var identificationObjects = new IdentificationObjectsDeviceTypeKey
                {
                    Context = device
                };
                return identificationObjects as TStrategyType;
            }
            if (typeof(TStrategyType) == typeof(IUserMenuFunctionExtension))
            {
                return new UserMenuFunctionExtension { Device = device } as TStrategyType;
            }
            
            if(typeof(TStrategyType) == typeof(IDeviceApplicationUpload))
            {
                // The public constructor injects the upload strategy's services, so it is ready
                // for writing as soon as it is returned.
                return new DeviceApplicationUpload() { Context = device} as TStrategyType;
            }
            if (typeof(TStrategyType) == typeof(IResetErrorFunctionStrategy))
            {
                return new ResetErrorStrategy { Context = device } as TStrategyType;
            }
            if (typeof(TStrategyType) == typeof(IDeviceApplicationParameterValues))
            {
                // context as IDevice is the same value as device, so this strategy gets the same
                // device as the others.
                return new DeviceApplicationParameterValues { Context = context  as IDevice} as TStrategyType;
            }
         

            return null;
        }
        #endregion
    }
}
