/*
 * Timer abstraction with an interval, an enabled flag, a Tick event, and start and stop calls.
 */
using System;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ITimer
	{
		int Interval { get; set; }
		bool Enabled { get; set; }

		event EventHandler Tick;

		void Start();

		void Stop();
	}
}
