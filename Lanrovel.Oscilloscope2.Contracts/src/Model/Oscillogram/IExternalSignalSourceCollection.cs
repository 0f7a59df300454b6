using System.Collections.Generic;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An <see cref="IExternalSignalSourceCollection"/> contains all <see cref="IExternalSignalSource"/>
	/// which are collectively referenced by a single external file name.
	/// </summary>
	public interface IExternalSignalSourceCollection :
		ISignalSourceCollection,
		IEnumerable<ISignalSource>
	{
		/// <summary>
		/// The file name of the external file which contains the <see cref="ISignalSourceCollection"/> interface.
		/// </summary>
		string FileName { get; set; }
	}
}
