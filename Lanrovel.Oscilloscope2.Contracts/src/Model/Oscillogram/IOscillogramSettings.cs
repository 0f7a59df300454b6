using System;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Provides an interface for all types which implement settings for an <see cref="IOscillogram"/> instance.
	/// </summary>
	public interface IOscillogramSettings
	{
		/// <summary>
		/// Sample rate in Hz.
		/// </summary>
		ulong SampleRate { get; set; }

		/// <summary>
		/// Time base in ns.
		/// </summary>
		ulong TimeBase { get; set; }

		/// <summary>
		/// Trigger that starts, stops or filters the recording.
		/// </summary>
		ITrigger Trigger { get; set; }

		/// <summary>
		/// Upper bound for TimeBase.
		/// </summary>
		ulong TimeBaseMax { get; }

		/// <summary>
		/// Number of recorded values; it is bounded by ValueCountMax.
		/// </summary>
		uint ValueCount { get; }

		uint ValueCountMax { get; set; }

		/// <summary>
		/// true if settings are uploaded from the device.
		/// </summary>
		bool IsUploaded { get; set; }

		/// <summary>
		/// The time the last upload was happened.
		/// </summary>
		DateTime UploadTime { get; set; }
	}
}
