namespace Lanrovel.Gui.ParameterToolbox
{
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Resolves its clients' parameters on a device and hands them the values the parameter
    /// manager reports.
    /// </summary>
    public interface IParameterMonitor
    {
        IDevice Device { get; }

        void Initialize(IDevice contextDevice);

        void Start();

        void Stop();

        void Register(IParameterMonitorClient parameterMonitorClient);

        void Unregister(IParameterMonitorClient parameterMonitorClient);

        void Refresh(IParameter parameter);
    }
}
