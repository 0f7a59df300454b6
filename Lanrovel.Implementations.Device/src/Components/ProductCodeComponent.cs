/*
 * Keeps each device's first and latest reported product codes on the device's DeviceDataElement
 * and answers whether they differ. The first notification only records the initial code; each
 * later one updates the latest code and raises ProductCodeChanged. Calling HasProductCodeMismatch
 * before any notification gives false.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Device;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    [Component]
    public class ProductCodeComponent : IProductCode, IProductCodeNotification
    {
        private readonly ITracing tracing;

        public ProductCodeComponent()
        {
            // get tracing or create noop instance if tracing not enabled
            tracing = SystemManager.GetTracing(this);
        }

        public bool HasProductCodeMismatch(IDevice device)
        {           
            tracing.EnterMethod(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            bool result;
            DeviceDataElement ddElement = DeviceDataElement.GetInstance(device);
            // For example, after notifications "A" then "B", InitialProductCode is "A" and
            // LastKnownProductCode is "B", so the result is true.
            if (String.IsNullOrEmpty(ddElement.InitialProductCode))
            {
                result = false; // no mismatch if no notification was received
            }
            else if (ddElement.InitialProductCode != ddElement.LastKnownProductCode)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            tracing.LeaveMethod(result);

            return result;
        }

        public uint GetTANumberFromProductCode(uint productCode)
        {           
            tracing.EnterMethod(productCode);

            // For example, 0x12345 masked with 0x3FF leaves 0x345, which is 837.
            uint taNumber = productCode & 0x000003FF; // low 10 bit

            tracing.LeaveMethod(taNumber);

            return taNumber;
        }

        public event EventHandler<ProductCodeEventArgs> ProductCodeChanged;

        public void NotifyProductCodeChanged(IDevice device, string newProductCode)
        {
            tracing.EnterMethod(device, newProductCode);

            DeviceDataElement ddElement = DeviceDataElement.GetInstance(device);
            ddElement.LastKnownProductCode = newProductCode;
            // LastKnownProductCode is always updated first, so on the first notification both
            // codes are equal and no mismatch is reported.
            if (String.IsNullOrEmpty(ddElement.InitialProductCode))
            {
                // first notification -> initialize intital
                ddElement.InitialProductCode = newProductCode;
            }
            else if (ProductCodeChanged != null)
            {
                // Raised for every notification after the first, even when the new code equals the
                // previous one.
                ProductCodeChanged(this, new ProductCodeEventArgs(device, newProductCode));
            }

            tracing.LeaveMethod();
        }
    }
}
