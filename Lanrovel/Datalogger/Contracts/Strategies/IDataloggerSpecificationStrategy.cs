namespace Lanrovel.Datalogger.Contracts.Strategies
{
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.Specification;

    /// <summary>
    /// The device's timing and trigger limits and its trigger sources.
    /// </summary>
    public interface IDataloggerSpecificationStrategy
    {
        ITimingSpecifications TimingSpecifications { get; }

        ITriggerSpecifications TriggerSpecifications { get; }

        ITriggerSource GetTriggerSource(TriggerType triggerType, object parameter);
    }
}
