using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An signal source within the <see cref="ISignalSourceCollection"/> which is able to record
	/// analog or binary values.
	/// </summary>
	public interface ISignalSource : INotifyPropertyChanged
	{
		/// <summary>
		/// Name, value set and device address of the signal source.
		/// </summary>
		string Name { get; }
		Data.INumberSet NumberSet { get; }
		IAddress Address { get; }
		/// <summary>
		/// The collection that holds this source, settable when the source is moved or cloned.
		/// </summary>
		ISignalSourceCollection Parent { get; set; }
		/// <summary>
		/// Returns a copy of this signal source.
		/// </summary>
		ISignalSource Clone();
	}
}
