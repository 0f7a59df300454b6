/*
 * An oscillogram built from other oscillograms, each with a position that can be read and set per
 * member.
 */
using System.Collections.ObjectModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	public interface IMergedOscillogram : IOscillogram
	{
		ReadOnlyCollection<IOscillogram> MergedOscillograms { get; }

		long GetPosition(IOscillogram oscillogram);
		void SetPosition(IOscillogram oscillogram, long position);
	}
}
