/*
 * Graph view over an oscillogram list, exposing the current oscillogram, zoom bounds, a picture,
 * scaling and cursor-centering commands, and its width and height.
 */
using System;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IGraphView : IView
	{
		IOscillogram Oscillogram { get; }
		IOscillogramList Oscillograms { get; set; }
		void RefreshView(IChannel channel);

		bool IsZoomingActive { get; set; }
		double XMin { get; set; }
		double XMax { get; set; }
		double YMin { get; set; }
		double YMax { get; set; }

		object Picture { get; }
		/// <summary>
		/// Takes a native handle as IntPtr plus the target rectangle given by x, y, width and
		/// height.
		/// </summary>
		void PrintGraph(IntPtr dc, int x, int y, int width, int height);

		void AutoScale();
		void SetAllToZero();
		void CenterCursor1();
		void CenterCursor2();

		int GraphWidth { get; }
		int GraphHeight { get; }
	}
}
