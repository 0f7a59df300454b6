using System.ComponentModel;
using Lanrovel.Engineering.Annotations;
namespace Lanrovel.Engineering.WpfInfrastructure
{
	///<summary>
	/// A base class for objects that should notify the user about modifications.
	/// It implements the <see cref="INotifyPropertyChanged"/> interface and provides convenience methods 
	/// to raise the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
	///</summary>
	public class ObservableObject : INotifyPropertyChanged
	{
		/// <summary>
		/// Raised when any property of this instance is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanged event for the property specified
		/// </summary>
		/// <param name="propertyName"></param>
		[PropertyNameSource]
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			// The local copy keeps a handler that unsubscribes on another thread from causing a
			// null call.
			var propertyChangedHandler = PropertyChanged;

			propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
