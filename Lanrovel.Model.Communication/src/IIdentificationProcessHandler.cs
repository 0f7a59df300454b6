namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// The identification process handler handles certain parts of the identification process that require an external input or processing step. 
	/// These can be the selection how to proceed if no description was identified, information that the module variant was idenitfied manually by the user 
	/// and the information output of the extended identification for devices and modules.
	/// </summary>
	public interface IIdentificationProcessHandler
	{
		/// <summary>
		/// Returns if the identification process is aborted in one of the activities that use the identification process handler.
		/// </summary>
		bool IsAborted { get; }

		/// <summary>
		/// If no description is automatically identified the user is asked if he wants to upload the online valid addressing and parameter information.
		/// </summary>
		bool AskUserForUpload(IConnection connection);
	}
}
