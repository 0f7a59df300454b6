using System.Collections.ObjectModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Provides a type safe and event aware list object for <see cref="IOscillogram"/> objects.
	/// </summary>
	public interface IOscillogramList
	{
		#region members

		/// <summary>
		/// Add an <see cref="IOscillogram"/> object to this list.
		/// </summary>
		/// <param name="oscillogram">The<see cref="IOscillogram"/> object to add.</param>
		void Add(IOscillogram oscillogram);

		/// <summary>
		/// Finds an <see cref="IOscillogram"/> within this list, identified by its type.
		/// </summary>
		/// <typeparam name="T">The type of <see cref="IOscillogram"/>.</typeparam>
		/// <returns>The first <see cref="IOscillogram"/> of the determined type.</returns>
		T Find<T>() where T : IOscillogram;

		/// <summary>
		/// Remove an <see cref="IOscillogram"/> object from this list.
		/// </summary>
		/// <param name="oscillogram">The<see cref="IOscillogram"/> object to remove.</param>
		void Remove(IOscillogram oscillogram);

		/// <summary>
		/// Clear all <see cref="IOscillogram"/> objects from this list.
		/// </summary>
		void Clear();

		#endregion

		#region properties

		/// <summary>
		/// Gets or sets the selected <see cref="IOscillogram"/> object from this list.
		/// </summary>
		IOscillogram SelectedOscillogram { get; set; }

		/// <summary>
		/// A readonly list of <see cref="IOscillogram"/> objects which where added to this oscillogram list.
		/// </summary>
		ReadOnlyCollection<IOscillogram> Oscillograms { get; }

		#endregion properties

		#region events

		/// <summary>
		/// An event which is raised when an <see cref="IOscillogram"/> object is added to this list.
		/// </summary>
		event System.EventHandler<OscillogramEventArgs> OscillogramAdded;

		/// <summary>
		/// An event which is raised when an <see cref="IOscillogram"/> object is removed from this list.
		/// </summary>
		event System.EventHandler<OscillogramEventArgs> OscillogramRemoved;

		/// <summary>
		/// An event which is raised when an <see cref="IOscillogram"/> object is selected from this list.
		/// </summary>
		event System.EventHandler<OscillogramEventArgs> OscillogramSelected;

		#endregion events
	}
}
