using System;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Logbook
{
	/// <summary>
	/// Contains informations about the change state of the logbook loader.
	/// </summary>
	public class StateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StateChangedEventArgs" /> class.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="message">The message.</param>
		/// <param name="showDialog">Whether the message should be shown in a dialog.</param>
		public StateChangedEventArgs(LoaderState state, string message, bool showDialog)
		{
			// The arguments are immutable after construction; listeners cannot change the state or
			// message.
			this.State = state;
			this.Message = message;
			this.ShowDialog = showDialog;
		}

		/// <summary>
		/// Gets the current state of the logbook loader.
		/// </summary>
		public LoaderState State { get; }

		/// <summary>
		/// Gets the message.
		/// </summary>
		public string Message { get; }

		/// <summary>
		/// Gets a value indicating whether [show dialog].
		/// </summary>
		/// <value>
		///   <c>true</c> if [show dialog]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowDialog { get; }
	}
}
