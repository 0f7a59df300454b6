using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.I700ControllerSettings
{
    /// <summary>
    /// A control of the i700 controller settings (a mode's signal flow, or a symbol's detail) that reads the
    /// parameters of one axis (its index offset) for a motor control mode while its communication runs
    /// (written: the part's interface is missing; only the members its callers use).
    /// </summary>
    public interface II700Control
    {
        /// <summary>Gets the name a dialog hosting the control shows as its title.</summary>
        string ControlName { get; }

        void Initialize(IDevice device, int offset, int motorControlMode);

        void StartOnlineCommunication();

        void StopOnlineCommunication();
    }
}
