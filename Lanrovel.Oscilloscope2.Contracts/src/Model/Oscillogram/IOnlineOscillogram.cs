/*
 * An oscillogram that also exposes its record setup and lets that setup be backed up and restored.
 */
namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	public interface IOnlineOscillogram : IOscillogram
	{
		void BackupSetup();

		void RestoreSetup();

		IOscillogramSettings RecordSetup { get; }

		bool IsChangedByUser { get; set; }
	}
}
