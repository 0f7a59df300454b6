/*
 * Disposable popup dialog with a title, shown on demand and ended by Commit or Dismiss.
 */
using System;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IPopupDialog : IDisposable
	{
		string Title { get; set; }

		void ShowPopupDialog();

		bool IsCommitted { get; }

		void Commit();

		void Dismiss();
	}
}
