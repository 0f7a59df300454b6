/*
 * Top-level oscilloscope view composed of graph, channel list, settings, toolbar and status views,
 * with a timer and its TimerElapsed event, show and hide hooks, enablement and mouse cursor shape.
 */
using System;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IOscilloscopeView : IView
	{
		IGraphView GraphView { get; }

		IChannelListView ChannelListView { get; }

		ISettingsView SettingsView { get; }

		IToolBarView ToolBarView { get; }

		IStatusView StatusView { get; }

		void StartTimer(int interval);

		void StopTimer();

		event EventHandler TimerElapsed;

		void OnShowControl();
		void OnHideControl();
		bool IsEnabled { get; set; }
		MouseCursorShape MouseCursorShape { get; set; }
	}
}
