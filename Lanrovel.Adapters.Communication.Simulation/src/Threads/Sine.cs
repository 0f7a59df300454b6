/*
 * Drives one device parameter along a sine wave. Initialize picks the parameter and remembers the
 * type of its current value. It sets the defaults step 6 degrees, offset 50 and amplitude 50,
 * which XML attributes may override. Each Execute computes the value for the current angle,
 * advances the angle and writes the value converted to the remembered type.
 */
namespace Lanrovel.Adapters.Communication.Simulation.Threads
{
	using System;
	using System.Globalization;
	using System.Xml;

	using Lanrovel.Model.Parameter;

	public class Sine : DeviceThread
	{
		public Sine(SimulatedDevice device)
			: base(device)
		{
		}

		public ParameterId ParameterId { get; private set; }

		private long Current { get; set; }

		public long Step { get; set; }

		public long Offset { get; set; }

		public long Amplitude { get; set; }

		private Type DataType { get; set; }

		public override void Initialize(XmlElement xmlElement)
		{
			base.Initialize(xmlElement);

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

			this.Current = 0;
			this.Step = 6;
			this.Offset = 50;
			this.Amplitude = 50;

			// The parameter is read once here, so it must exist with a non-null value at
			// initialization.
			this.DataType = this.Device.GetParameterValue(this.ParameterId).GetType();

			if (xmlElement.HasAttribute("Step"))
			{
				this.Step = long.Parse(xmlElement.GetAttribute("Step"), CultureInfo.InvariantCulture);
			}

			if (xmlElement.HasAttribute("Offset"))
			{
				this.Offset = long.Parse(xmlElement.GetAttribute("Offset"), CultureInfo.InvariantCulture);
			}

			if (xmlElement.HasAttribute("Amplitude"))
			{
				this.Amplitude = long.Parse(xmlElement.GetAttribute("Amplitude"), CultureInfo.InvariantCulture);
			}
		}

		protected override void Execute()
		{
			// Current is in degrees. With the defaults, angle 90 gives sin(π/2)·50 + 50 = 100, and
			// angle 270 gives 0.
			double value = (Math.Sin((this.Current / 180d) * Math.PI) * this.Amplitude) + this.Offset;

			this.Current += this.Step;

			// Brings the angle back toward 0..360 with one adjustment. An angle of exactly 360 is
			// kept, and it gives the same value as 0.
			if (this.Current < 0)
			{
				this.Current += 360;
			}

			if (this.Current > 360)
			{
				this.Current -= 360;
			}

			// Converting a double to an integer type rounds to the nearest value, with halves
			// going to the even neighbour. A result outside the type's range throws
			// OverflowException.
			this.Device.SetParameterValue(this.ParameterId, Convert.ChangeType(value, this.DataType, CultureInfo.InvariantCulture));
		}
	}
}
