namespace Lanrovel.Gui.ParameterToolbox
{
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// A control that shows the parameter its <see cref="ParameterId"/> names.
    /// </summary>
    public interface IParameterMonitorClient
    {
        string ParameterId { get; set; }

        IParameterMonitor ParameterMonitor { get; set; }

        void Initialize(IParameter parameter);

        void Release(IParameter parameter);

        void Notify(IParameterResult parameterResult);

        void NotifyParameterNotFound();
    }
}
