namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Contract for an object transporting axis information. Can be derived and extended in a device plugin.
	/// </summary>
	public interface IAxisInformation
	{
		/// <summary>
		/// Display text
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// Number represents the axis number.
		/// </summary>
		int Number { get; }
	}
}
