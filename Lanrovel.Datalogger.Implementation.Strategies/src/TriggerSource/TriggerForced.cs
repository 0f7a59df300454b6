using System;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;

namespace Lanrovel.Datalogger.Implementation.Strategies.TriggerSource
{
	/// <summary>
	/// A trigger that fires unconditionally; it has no channel, variable, value or edge, so its
	/// setters always throw.
	/// </summary>
	public class TriggerForced : ITriggerSource
	{
		/// <summary>
		/// Raised when any of the trigger source property has changed.
		/// </summary>
		public event EventHandler<EventArgs> TriggerSourcePropertiesChanged;

		/// <summary>
		/// Gets type of the trigger.
		/// </summary>
		public TriggerType TriggerType
		{
			get { return TriggerType.ForceTrigger; }
		}

		/// <summary>
		/// Gets trigger channel number.
		/// </summary>
		public int ChannelNumber { get { return -1; } }

		/// <summary>
		/// Gets the data type of the monitoring signal (channel/variable).
		/// </summary>
		public Type SystemMappedDataType
		{
			// Callers must handle null since there is no monitored signal.
			get { return null; }
		}

		/// <summary>
		/// Gets or sets the trigger value in the controller's intern representation.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown always when the value is set.</exception>
		public double TriggerValueIntern
		{
			get { return +0; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Gets or sets the actual edge type.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown always when the value is set.</exception>
		public TriggerEdge TriggerEdge
		{
			get { return TriggerEdge.None; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Gets variable description; a forced trigger has none.
		/// </summary>
		public IVariable Variable
		{
			get { return null; }
		}

		/// <summary>
		/// Gets or sets the trigger value in user representation.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown always when the value is set.</exception>
		public double TriggerValueUser
		{
			get { return 0; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Converted trigger source to string.
		/// </summary>
		/// <returns>Concatenated device name and number.</returns>
		public override string ToString()
		{
			return Strings.TrigSource + ": " + Strings.ForceTrigger + Environment.NewLine;
		}
	}
}
