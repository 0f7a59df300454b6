namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A type whose scaling of signal source data can be configured, e.g. using the configuration
	/// ScalingChannelOptions of the OscilloscopeControlSet2.
	/// </summary>
	public interface IConfigurableScaling
	{
		/// <summary>
		/// The scaling of this channel can be configured in open-loop.
		/// </summary>
		bool IsConfigurationEnabled { get; set; }

		/// <summary>
		/// Requests to configure the scaling in open-loop after a connection to a device is established.
		/// </summary>
		bool ConfigureScalingAfterUpload { get; set; }

		/// <summary>
		/// Configure the scaling in open-loop via signal source scaling attribute.
		/// </summary>
		ConfigureScaling ConfigureScaling { get; set; }

		/// <summary>
		/// Update the scaling values of this channel.
		/// </summary>
		/// <returns>true if the scaling values were updated, false otherwise.</returns>
		bool UpdateScalingValues();
	}
}
