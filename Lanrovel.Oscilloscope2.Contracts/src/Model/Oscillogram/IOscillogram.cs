/*
 * Contract for an oscillogram, combining the recording settings of IOscillogramSettings with
 * channels, a zoom window, two cursors, measurements and property-change notification.
 */
using System.ComponentModel;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	public interface IOscillogram : IOscillogramSettings, INotifyPropertyChanged
	{
		#region members

		/// <summary>
		/// Cursor Y values and their validity are queried per channel number, while cursor X values
		/// and their unit apply to the whole oscillogram.
		/// </summary>
		Data.INumber GetCursor1Y(uint channelNumber);
		Data.INumber GetCursor2Y(uint channelNumber);
		bool GetCursor1Valid(uint channelNumber);
		bool GetCursor2Valid(uint channelNumber);
		Data.INumber GetCursor1X();
		Data.INumber GetCursor2X();
		string GetCursorXUnit();

		/// <summary>
		/// Each measurement takes the tool base and the channel to evaluate, and returns an
		/// INumber.
		/// </summary>
		INumber DeltaY(IToolBase toolBase, IChannel channel);
		INumber RootMeanSquare(IToolBase toolBase, IChannel channel);
		INumber SummarizeChannel(IToolBase toolBase, IChannel channel);

		void InitializeCursorPositions();

		#endregion

		#region properties

		IOscillogramList ParentList { get; set; }
		IChannelCollection Channels { get; set; }
		double Position { get; set; }

		ulong ViewTimeBase { get; set; }

		string Comments { get; set; }

		bool IsZoomingActive { get; set; }

		double ZoomXMin { get; set; }
		double ZoomXMax { get; set; }
		double ZoomYMin { get; set; }
		double ZoomYMax { get; set; }

		bool IsCursorVisible { get; set; }
		IChannel CursorChannel { get; set; }
		/// <summary>
		/// Cursor positions are held as integer indexes.
		/// </summary>
		int Cursor1Index { get; set; }
		int Cursor2Index { get; set; }

		uint CheckSum { get; set; }
		uint MaxChannelNumber { get; }

		/// <summary>
		/// Because it is on the interface, callers outside the implementation can request a change
		/// notification for a named property.
		/// </summary>
		void OnPropertyChanged(string propertyName);
		IDeviceIdentificationData DeviceIdentificationData { get; set; }

		#endregion properties
	}
}
