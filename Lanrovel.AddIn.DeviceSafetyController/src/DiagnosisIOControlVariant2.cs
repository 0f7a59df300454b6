using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    /// <summary>
    /// The diagnosis tab of the second variant of safety I/O modules (SDI6, SDI6/SDO4, SDI8/SDO2),
    /// which have the same state and error objects.
    /// </summary>
    public class DiagnosisIOControlVariant2 : DiagnosisIOControl
    {
        public DiagnosisIOControlVariant2(IAddInControlDescription controlDescription, IDevice device)
            : base(controlDescription, device)
        {
        }
    }
}
