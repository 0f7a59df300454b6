using System;
using System.Globalization;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Engineering;

namespace Lanrovel.Datalogger.Implementation.Strategies.TriggerSource
{
	/// <summary>
	/// Class which provides a concrete implementation of the trigger source which can act as a trigger.
	/// </summary>
	public class TriggerChannel : ITriggerSource
	{

		private IChannel channel;
		private double triggerValueIntern;
		/// <summary>
		/// New channel triggers start on the falling edge.
		/// </summary>
		private TriggerEdge triggerEdge = TriggerEdge.FallingEdge;

		/// <summary>
		/// Initializes a new instance of the <see cref="TriggerChannel" /> class.
		/// </summary>
		/// <param name="channel">The source channel which is used as the source for trigger.</param>
		/// <exception cref="StrategyException">Thrown when the given <paramref name="channel" /> is null.</exception>
		public TriggerChannel(IChannel channel)
		{
			// Checked first because every other member reads through the channel.
			if (channel == null)
			{
				throw new StrategyException("Invalid channel.");
			}

			this.channel = channel;

			// Validate and update the trigger value.
			double triggerValueUserLocal = Variable.TransformInternInUser(triggerValueIntern);

			// The field is still zero at this point, so this clamps the user value of intern zero
			// into the variable's user range.
			if (triggerValueUserLocal < Variable.UserMinValue)
			{
				triggerValueUserLocal = Variable.UserMinValue;
			}

			if (triggerValueUserLocal > Variable.UserMaxValue)
			{
				triggerValueUserLocal = Variable.UserMaxValue;
			}

			// Writes the field directly, so construction raises no change event.
			triggerValueIntern = Variable.TransformUserInIntern(triggerValueUserLocal, true);
		}

		/// <summary>
		/// Raised when any of the trigger source properties have changed.
		/// </summary>
		public event EventHandler<EventArgs> TriggerSourcePropertiesChanged;

		/// <summary>
		/// Gets the channel number associated with this trigger source.
		/// </summary>
		public int ChannelNumber
		{
			get
			{
				return channel.ChannelNumber;
			}
		}

		/// <summary>
		/// Gets the data type of the monitoring signal (channel/variable).
		/// </summary>
		public Type SystemMappedDataType
		{
			get { return channel.Variable.SystemMappedDataType; }
		}

		/// <summary>
		/// Gets or sets the trigger value in the controller's intern representation.
		/// </summary>
		/// <value>The Value must be between the device defined limits of the data type of the controller's variable.</value>
		public double TriggerValueIntern
		{
			get { return triggerValueIntern; }
			set
			{
				// An unchanged value is ignored so listeners get no redundant notification.
				if (triggerValueIntern == value)
				{
					return;
				}

				// Make sure that the trigger value entered by the user is within the range
				if ((value > Variable.DataTypeMaxValue) ||
				    (value < Variable.DataTypeMinValue))
				{
					throw new StrategyException(string.Format(CultureInfo.InvariantCulture,
						Strings.TrigValLimits,
						Variable.UserMinValue.ToString(CultureInfo.InvariantCulture),
						Variable.UserMaxValue.ToString(CultureInfo.InvariantCulture)));
				}

				triggerValueIntern = value;

				// Listeners include TriggerSpecifications, which forwards the change as
				// TriggerPropertiesChanged.
				if (TriggerSourcePropertiesChanged != null)
				{
					TriggerSourcePropertiesChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets or sets the actual edge type.
		/// </summary>
		public TriggerEdge TriggerEdge
		{
			get { return triggerEdge; }
			set
			{
				if (triggerEdge == value)
				{
					return;
				}

				triggerEdge = value;

				if (TriggerSourcePropertiesChanged != null)
				{
					TriggerSourcePropertiesChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets type of the trigger.
		/// </summary>
		public TriggerType TriggerType
		{
			get { return TriggerType.ChannelTrigger; }
		}

		/// <summary>
		/// Gets channel description from the <see cref="Channel" />.
		/// </summary>
		public IChannel Channel
		{
			get { return channel; }
		}

		/// <summary>
		/// Gets variable description from the <see cref="Channel" />.
		/// </summary>
		public IVariable Variable
		{
			get { return Channel.Variable; }
		}

		/// <summary>
		/// Gets or sets the trigger value in user representation.
		/// </summary>
		/// <value>The Value must be between<see cref="Variable.UserMinValue" />  and <see cref="Variable.UserMaxValue" />.</value>
		public double TriggerValueUser
		{
			// The intern value is the stored one; the user value is always converted on demand.
			get { return Variable.TransformInternInUser(TriggerValueIntern); }
			set { TriggerValueIntern = Variable.TransformUserInIntern(value, true); }
		}

		/// <summary>
		/// Converted trigger source to string.
		/// </summary>
		/// <returns>Concatenated device name and number.</returns>
		public override string ToString()
		{
			// Shows channel, optional device, edge and the intern (not user) value, in the
			// regional number format.
			string triggerSource = Strings.TrigSource + ": " + Strings.Channel + Convert.ToString(Channel.ChannelNumber, CultureSettings.RegionalSettings) + Environment.NewLine;

			if (!string.IsNullOrEmpty(Channel.Variable.DeviceName))
			{
				triggerSource += Strings.TrigDevice + ": " + Channel.Variable.DeviceName + Environment.NewLine;
			}

			triggerSource += Strings.TrigLevel + ": " + Convert.ToString(TriggerEdge, CultureSettings.RegionalSettings) + ", " +
			Strings.TrigValueIntern + ": " + Convert.ToString(TriggerValueIntern, CultureSettings.RegionalSettings) + Environment.NewLine;

			return triggerSource;
		}
	}
}
