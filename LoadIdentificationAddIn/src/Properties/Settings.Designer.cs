using System.ComponentModel;
using System.Configuration;

namespace LoadIdentificationAddIn.Properties
{
	internal sealed class Settings
	{
		public Settings()
		{
		}

		private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
		{
		}

		private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
		{
		}
	}
}
