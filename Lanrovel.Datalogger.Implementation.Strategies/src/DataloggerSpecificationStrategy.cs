using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Strategies;
using Lanrovel.Datalogger.Implementation.Strategies.DomainModel;
using Lanrovel.Datalogger.Implementation.Strategies.TriggerSource;

namespace Lanrovel.Datalogger.Implementation.Strategies
{
	// General properties for datalogger.
	// Generic for all devices

	// Specification of the timing (sample rate and timebase)
	// Specification of the trigger for the datalogger function

	public class DataloggerSpecificationStrategy : IDataloggerSpecificationStrategy
	{
		/// <summary>
		/// Gets the timing specifications.
		/// </summary>
		public ITimingSpecifications TimingSpecifications
		{
			// Each read builds a new instance, so settings or event handlers attached to one
			// result are not seen by the next read.
			get { return new TimingSpecifications(); }
		}

		/// <summary>
		/// Gets the trigger specifications.
		/// </summary>
		public ITriggerSpecifications TriggerSpecifications
		{
			get
			{
				// A fresh specification on every read; changes made to it do not persist across
				// reads of this property.
				TriggerSpecifications triggerSpecifications = new TriggerSpecifications();
				// Starts with a forced trigger so GetTriggerSource and ToString on the result
				// always find a source under key 1.
				triggerSpecifications.AddTriggerSource(1, new TriggerForced());
				return triggerSpecifications;
			}
		}

		/// <summary>
		/// Gets a trigger source object for the given <param name="triggerType" />.
		/// </summary>
		/// <param name="triggerType">Type that is to be converted into trigger source object.</param>
		/// <param name="parameter">Parameter which corresponds to the <paramref name="triggerType" />.</param>
		/// <returns>
		/// A concrete trigger source object that corresponds to the trigger type. Returns <see cref="TriggerForced" />
		/// object if the <paramref name="triggerType" /> does not match any available object.
		/// </returns>
		public ITriggerSource GetTriggerSource(TriggerType triggerType, object parameter)
		{
			// An unknown trigger type falls back to a forced trigger rather than throwing.
			switch (triggerType)
			{
				case TriggerType.ChannelTrigger:
					// The "as" cast gives null for a parameter of the wrong type, and
					// TriggerChannel then throws StrategyException.
					return new TriggerChannel(parameter as IChannel);
				case TriggerType.VariableTrigger:
					// The "as" cast gives null for a parameter of the wrong type, and
					// TriggerVariable does not check for null.
					return new TriggerVariable(parameter as IVariable);
				case TriggerType.ForceTrigger:
				default:
					return new TriggerForced();
			}
		}

		/// <summary>
		/// Gets the name of session.
		/// </summary>
		public string Name
		{
			get { return Strings.DataloggerSpecificationsStrategy; }
		}
	}
}
