using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.StrategyLibrary.ParameterSetTransfer
{
    /// <summary>
    /// What the parameter-set upload and download of this library share: the device, the parameter
    /// manager they read and write through, and the abort of a running transfer.
    /// </summary>
    public abstract class ParameterManagerTransferStrategy
    {
        private IParameterManager parameterManager;

        protected volatile bool aborted;

        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return parameterManager;
            }
            set { parameterManager = value; }
        }

        public IDevice Device { get; set; }

        public void Abort()
        {
            aborted = true;
        }
    }
}
