/*
 * Periodically steps one device parameter by a fixed amount and keeps it within a low/high range
 * by wrapping. EvaluatePatameter takes the limits and step from the device description entry of
 * the parameter. Initialize sets ParameterId before that evaluation and then lets XML attributes
 * override the results. Each Execute reads the stored value, adds Step, wraps it and writes it
 * back in the stored value's own type.
 */
namespace Lanrovel.Adapters.Communication.Simulation.Threads
{
	using System;
	using System.Globalization;
	using System.Xml;

	using Lanrovel.Model.Parameter;

	public class Counter : DeviceThread
	{
		public Counter(SimulatedDevice device)
			: base(device)
		{
		}

		/// <summary>
		/// EvaluatePatameter runs here, so the device must be able to resolve parameterId when the
		/// object is constructed.
		/// </summary>
		public Counter(SimulatedDevice device, ParameterId parameterId, int interval)
			: base(device, interval)
		{
			this.ParameterId = parameterId;

			this.EvaluatePatameter();
		}

		public ParameterId ParameterId { get; private set; }

		public long LowValue { get; set; }

		public long HighValue { get; set; }

		public long Step { get; set; }

		public override void Initialize(XmlElement xmlElement)
		{
			base.Initialize(xmlElement);

			// Code takes precedence over Index. With neither attribute, ParameterId keeps its
			// earlier value; if that is null, EvaluatePatameter falls back to 0..100 with step 1.
			if (xmlElement.HasAttribute("Code"))
			{
				this.ParameterId = new CodeId(
					int.Parse(xmlElement.GetAttribute("Code"), CultureInfo.InvariantCulture), 
					int.Parse(xmlElement.GetAttribute("SubCode"), CultureInfo.InvariantCulture));
			}
			else if (xmlElement.HasAttribute("Index"))
			{
				this.ParameterId = new IndexId(
					int.Parse(xmlElement.GetAttribute("Index"), CultureInfo.InvariantCulture), 
					int.Parse(xmlElement.GetAttribute("SubIndex"), CultureInfo.InvariantCulture));
			}

			this.EvaluatePatameter();

			if (xmlElement.HasAttribute("Step"))
			{
				this.Step = long.Parse(xmlElement.GetAttribute("Step"), CultureInfo.InvariantCulture);
			}

			// overwrites limit from device description
			if (xmlElement.HasAttribute("LowLimit"))
			{
				this.LowValue = long.Parse(xmlElement.GetAttribute("LowLimit"), CultureInfo.InvariantCulture);
			}

			// overwrites limit from device description
			if (xmlElement.HasAttribute("HighLimit"))
			{
				this.HighValue = long.Parse(xmlElement.GetAttribute("HighLimit"), CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// A limits entry without Step gets step 1. An id of neither kind, or an entry without
		/// limits, gives 0..100 with step 1. The casts throw InvalidCastException when the
		/// looked-up entry is of another type.
		/// </summary>
		private void EvaluatePatameter()
		{
			DorsaVo.LXDLimits limits = null;

			CodeId codeId = this.ParameterId as CodeId;
			if (codeId != null)
			{
				DorsaVo.LXDCodeElementsGroup lxdCode = (DorsaVo.LXDCodeElementsGroup)this.Device.GetLxdCode(codeId);
				limits = lxdCode.Limits;
			}

			IndexId indexId = this.ParameterId as IndexId;
			if (indexId != null)
			{
				DorsaVo.LXDObjectElementsGroup lxdObject = (DorsaVo.LXDObjectElementsGroup)this.Device.GetLxdObject(indexId);
				limits = lxdObject.Limits;
			}

			if (limits != null)
			{
				this.LowValue = long.Parse(limits.LowLimit, CultureInfo.InvariantCulture);
				this.HighValue = long.Parse(limits.HighLimit, CultureInfo.InvariantCulture);

				if (limits.Step != null)
				{
					this.Step = long.Parse(limits.Step, CultureInfo.InvariantCulture);
				}
				else
				{
					this.Step = 1;
				}
			}
			else
			{
				this.LowValue = 0;
				this.HighValue = 100;
				this.Step = 1;
			}
		}

		protected override void Execute()
		{
			object sourceValue = this.Device.GetParameterValue(this.ParameterId);
			long value = Convert.ToInt64(sourceValue, CultureInfo.InvariantCulture);

			// Wrapping jumps to the opposite limit instead of clamping. With Low 0, High 100 and
			// Step 1, a value of 100 becomes 101 and then 0. With Step -1, a value of 0 becomes -1
			// and then 100.
			value += this.Step;

			if (value < this.LowValue)
			{
				value = this.HighValue;
			}

			if (value > this.HighValue)
			{
				value = this.LowValue;
			}

			// Converts back to the stored value's runtime type, so a wrapped value outside that
			// type's range throws OverflowException.
			this.Device.SetParameterValue(this.ParameterId, Convert.ChangeType(value, sourceValue.GetType(), CultureInfo.InvariantCulture));
		}
	}
}
