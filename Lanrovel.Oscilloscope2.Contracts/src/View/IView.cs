using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using System;
using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	/// <summary>
	/// Base view contract: a disposable component tied to a tool base and a settable presenter,
	/// with read-only mode, refresh and cleanup.
	/// </summary>
	public interface IView : IComponent, IDisposable
	{
		IToolBase ToolBase { get; }
		IPresenter Presenter { get; set; }
		bool IsReadOnly { get; set; }
		void RefreshView();

		void CleanUp();
	}
}
