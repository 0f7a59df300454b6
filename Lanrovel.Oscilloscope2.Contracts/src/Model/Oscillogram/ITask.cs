namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Represents an IEC1131 Task.
	/// </summary>
	public interface ITask
	{
		/// <summary>
		/// Task name and index as defined by the PLC.
		/// </summary>
		string Name { get; }
		int Index { get; }
	}
}
