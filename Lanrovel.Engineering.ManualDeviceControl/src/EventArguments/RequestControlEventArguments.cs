using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments
{
	/// <summary>
	/// An event argument that transports:
	/// <list type="bullets">
	/// <item>axis reference </item>
	/// <item>controller reference </item>
	/// <item>requested control state </item>
	/// </list>
	/// </summary>
	public class RequestControlEventArguments : EventArgs
	{
		/// <summary>
		/// A null axis is used with ShowHome on release.
		/// </summary>
		public RequestControlEventArguments(IAxisInformation axis, IDeviceFunction movement,
			ControlRequestState state)
		{
			Axis = axis;
			Movement = movement;
			State = state;
		}

		public IAxisInformation Axis { get; }
		public IDeviceFunction Movement { get; }
		public ControlRequestState State { get; }
	}
}
