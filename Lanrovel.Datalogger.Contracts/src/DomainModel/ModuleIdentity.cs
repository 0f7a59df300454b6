/*
 * Holds a module's hardware type as a settable string. DeviceIdentity matches modules by this
 * value both when comparing devices and when searching for a module.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public class ModuleIdentity : IModuleIdentity
    {
        private string hardwareType;

        #region Properties

        public string HardwareType
        {
            get
            {
                return this.hardwareType;
            }

            set
            {
                this.hardwareType = value;
            }
        }

        #endregion
    }
}
