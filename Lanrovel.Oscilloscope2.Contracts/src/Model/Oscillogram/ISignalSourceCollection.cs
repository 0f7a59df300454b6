using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    public interface ISignalSourceCollection : IEnumerable<ISignalSource>
	{
		/// <summary>
		/// The name is a logical key for a signal source collection. Signal source
		/// collections with the same name will have different individual contents. They
		/// are thought to have the same structure. Changing the contents of a collection
		/// will be preferred instead of replacing it. This allows to bind to named collections.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Name shown to the user; Name stays the logical key.
		/// </summary>
		string DisplayName { get; set; }

		#region IEnumerable members

		/// <summary>
		/// Lookups of a signal source by device address, by position, or by name.
		/// </summary>
		ISignalSource this[IAddress address] { get; }
		ISignalSource this[int i] { get; }
		ISignalSource this[string name] { get; }

		#endregion

		ISignalSourceMenu Menu { get; set; }

		/// <summary>
		/// When true, sources are resolved by name rather than by address.
		/// </summary>
		bool IsSymbolicResolvingPreferred { get; set; }
		bool IsReloadable { get; set; }
	}
}
