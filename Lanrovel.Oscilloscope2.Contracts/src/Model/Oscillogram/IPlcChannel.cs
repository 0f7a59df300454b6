namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An IPlcChannel is an StateOCO_LogData_Channel or an DCOM_LogData_Channel with is recorded by the
	/// IEC1131 PLC of a device or by the DCOM OCO.
	/// </summary>
	public interface IPlcChannel : IChannel
	{
		/// <summary>
		/// The IEC1131 task in which this channel is recorded.
		/// </summary>
		ITask TaskContext { get; set; }

		/// <summary>
		/// The task which was loaded during the last upload.
		/// </summary>
		ITask LoadedTaskContext { get; set; }
	}
}
