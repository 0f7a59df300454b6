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
	public class TriggerVariable : ITriggerSource
	{
		private IVariable variable;
		private double triggerValueIntern;
		private TriggerEdge triggerEdge = TriggerEdge.FallingEdge;

		/// <summary>
		/// Initializes a new instance of the <see cref="TriggerVariable" /> class.
		/// </summary>
		/// <param name="variable">Variable used as trigger.</param>
		public TriggerVariable(IVariable variable)
		{
			// A null variable is not rejected here; the next line then fails with
			// NullReferenceException.
			this.variable = variable;

			// Validate and update the trigger value.
			double triggerValueUserLocal = Variable.TransformInternInUser(triggerValueIntern);

			// The field is still zero, so this clamps the user value of intern zero into the
			// variable's user range.
			if (triggerValueUserLocal < Variable.UserMinValue)
			{
				triggerValueUserLocal = Variable.UserMinValue;
			}

			if (triggerValueUserLocal > Variable.UserMaxValue)
			{
				triggerValueUserLocal = Variable.UserMaxValue;
			}

			// Assigned directly, so construction skips the range check and the change event in the
			// setter.
			triggerValueIntern = Variable.TransformUserInIntern(triggerValueUserLocal, true);
		}

		/// <summary>
		/// Raised when any of the trigger source property has changed.
		/// </summary>
		public event EventHandler<EventArgs> TriggerSourcePropertiesChanged;

		/// <summary>
		/// Gets variable description from the Trigger.
		/// </summary>
		public IVariable Variable
		{
			get { return variable; }
		}

		/// <summary>
		/// Gets type of the trigger.
		/// </summary>
		public TriggerType TriggerType
		{
			get { return TriggerType.VariableTrigger; }
		}

		/// <summary>
		/// Gets channel number used as trigger.
		/// </summary>
		/// <remarks>
		/// Here -1 is sent because the trigger source is variables. But in case of channel information is sent to
		/// the device.
		/// </remarks>
		public int ChannelNumber
		{
			// Only channel triggers send a channel number, so variable triggers report -1.
			get { return -1; }
		}

		/// <summary>
		/// Gets the data type of the monitoring signal (channel/variable).
		/// </summary>
		public Type SystemMappedDataType
		{
			get { return variable.SystemMappedDataType; }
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
				// Setting the current value again is a no-op, even if it lies outside the limits.
				if (triggerValueIntern != value)
				{
					// Make sure that the trigger value entered by the user is within the range
					if ((value > variable.DataTypeMaxValue) ||
					    (value < variable.DataTypeMinValue))
					{
						// The limits use the invariant culture, so the message text does not
						// follow the regional settings.
						throw new StrategyException(string.Format(CultureInfo.InvariantCulture,
							Strings.TrigValLimits,
							variable.UserMinValue.ToString(CultureInfo.InvariantCulture),
							variable.UserMaxValue.ToString(CultureInfo.InvariantCulture)));
					}

					triggerValueIntern = value;

					if (TriggerSourcePropertiesChanged != null)
					{
						TriggerSourcePropertiesChanged(this, new EventArgs());
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the trigger value in user representation.
		/// </summary>
		/// <value>The Value must be between<see cref="Variable.UserMinValue" />  and <see cref="Variable.UserMaxValue" />.</value>
		public double TriggerValueUser
		{
			get { return Variable.TransformInternInUser(TriggerValueIntern); }
			// Goes through the intern setter, so a converted user value outside the data type
			// limits throws StrategyException.
			set { TriggerValueIntern = Variable.TransformUserInIntern(value, true); }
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
		/// Converted trigger source to string.
		/// </summary>
		/// <returns>Concatenated device name and data.</returns>
		public override string ToString()
		{
			// The address is written as C<Address1>S<Address2>, for example C3S12.
			string triggerSource = Strings.TrigVariable + ": C" + Variable.VariableAddress.Address1.ToString(CultureSettings.RegionalSettings) + "S" + Variable.VariableAddress.Address2.ToString(CultureSettings.RegionalSettings) + Environment.NewLine;

			if (!string.IsNullOrEmpty(Variable.DeviceName))
			{
				triggerSource += Strings.TrigDevice + ": " + Variable.DeviceName + Environment.NewLine;
			}

			// The edge uses the enum's default ToString, whereas the value uses the regional
			// number format.
			triggerSource += Strings.TrigLevel + ": " + TriggerEdge.ToString() + ", " +
				Strings.TrigValueIntern + ": " + TriggerValueIntern.ToString(CultureSettings.RegionalSettings) + Environment.NewLine;

			return triggerSource;
		}
	}
}
