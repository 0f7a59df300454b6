using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
	/// <summary>
	/// Notification for write parameter results.
	/// </summary>
	internal class WriteParameterResultNotification : IParameterResultNotification
	{
		#region Fields
		/// <summary>
		/// The parent controller.
		/// </summary>
		private readonly ParameterSetChangeoverController controller;

		/// <summary>
		/// The notified cell.
		/// </summary>
		private readonly DataGridViewCell cell;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="WriteParameterResultNotification"/> class.
		/// </summary>
		/// <param name="controller">The controller.</param>
		/// <param name="cell">The cell.</param>
		public WriteParameterResultNotification(ParameterSetChangeoverController controller, DataGridViewCell cell)
		{
			this.controller = controller;
			this.cell = cell;
		}

		#region IParameterResultNotification implementation

		/// <summary>
		/// Notifies finished processing a parameter write.
		/// </summary>
		/// <param name="result">
		/// The parameter result.
		/// </param>
		public void NotifyFinished(IParameterResult result)
		{
			// Write results may arrive on a worker thread; Invoke re-enters this method on the UI
			// thread and blocks until done.
			if (SystemManager.Main.InvokeRequired)
			{
				SystemManager.Main.Invoke(new NotifyFinishedDelegate(this.NotifyFinished), new[] { result });
			}
			else
			{
				this.controller.NotifyWriteResult(this.cell, result);

				// After a failed write the cell would show an unwritten value, so the parameter is
				// read again to show what the device holds.
				if (result.HasError)
				{
					var manager = Engineering.SystemManager.GetService<IParameterManager>();
					manager.StartRead(new ReadParameterResultNotification(this.controller, this.cell), result.Parameter);
				}
			}
		}
		#endregion

		/// <summary>
		/// Handles the notification asynchronously if necessary.
		/// </summary>
		/// <param name="result">The result.</param>
		private delegate void NotifyFinishedDelegate(IParameterResult result);
	}
}
