using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An <see cref="IMergedChannel"/> is a channel which is composed by another <see cref="IChannel"/>.
	/// </summary>
	public interface IMergedChannel : IChannel, INotifyPropertyChanged
	{
		/// <summary>
		/// Where the referenced channel is placed within the merged view.
		/// </summary>
		Data.INumber MergeViewPosition { get; set; }
		/// <summary>
		/// The channel whose data this merged channel shows.
		/// </summary>
		IChannel ReferencedChannel { get; set; }
	}
}
