using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Contract for an interface that transports run and control condition check information.
	/// </summary>
	public interface IConditionResult
	{
		/// <summary>
		/// Name of the condition in display representation form (resources).
		/// </summary>
		string DisplayTitle { get; }

		/// <summary>
		/// Exception in case of any error.
		/// </summary>
		Exception Error { get; }

		/// <summary>
		/// Indicates if condition check returned green.
		/// </summary>
		bool IsOk { get; }
	}
}
