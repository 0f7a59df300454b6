using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A <see cref="IPlcSignalSourceCollection"/> contains all <see cref="IPlcChannel"/>
	/// which are recorded by the IEC1131 PLC of a device.
	/// </summary>
	public interface IPlcSignalSourceCollection :
		ISignalSourceCollection,
		IEnumerable<ISignalSource>
	{
		/// <summary>
		/// Tasks available to the PLC channels, plus a placeholder for a channel with no defined
		/// task.
		/// </summary>
		ReadOnlyCollection<ITask> Tasks { get; }
		ITask UndefinedTask { get; }
	}
}
