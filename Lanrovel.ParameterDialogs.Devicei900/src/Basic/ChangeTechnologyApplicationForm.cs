/*
 * Lets the user switch a device's technology application by writing a new value, starting a
 * download on the device and waiting until a read-back parameter changes. Initialize fills the
 * drop-down from the allowed values of parameter 0x4000:0 and preselects the entry matching the
 * caller's text. The monitor component runs from Load until FormClosed and feeds I2013:1 results
 * into ParameterValueI2013S1, which UpdateOkButtonState compares with the selection. Initialize
 * must be called after construction, because it relies on the injected ParameterManager. OK runs
 * the whole change on the UI thread and closes the dialog only on success.
 */
#region Using directives

using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Unity;

#endregion

namespace Lanrovel.ParameterDialogs.Devicei900.Basic
{
	public partial class ChangeTechnologyApplicationForm : Form
	{
		#region Construction and destruction

		public ChangeTechnologyApplicationForm()
		{
			InitializeComponent();
			FormLayout.InitializeCommonDialog(this, false);

			// Fills the [Dependency] properties such as ParameterManager, so the constructor must
			// finish before Initialize runs.
			SystemManager.InjectServices(this);
		}

		#endregion

		#region Dependency properties

		[Dependency]
		public IIndexParameterManager ParameterManager { get; set; }

		#endregion

		#region Properties

		IDevice Device { get; set; }
		IParameterValue ParameterValueI2013S1 { get; set; }
		#endregion

		#region Public methods

		/// <summary>
		/// If 0x4000:0 is not found, the drop-down stays empty and OK stays enabled.
		/// </summary>
		public void Initialize(IDevice device, string initialTAValue)
		{
			Device = device;
			parameterMonitorComponent.Initialize(device);

			var parameterI4000 = ParameterManager.GetIndexParameter(device, 0x4000, 0);

			if (parameterI4000 != null)
			{
				labelNameI4000.Text = parameterI4000.DisplayName;

				comboBoxApplicationSelection.Items.Clear();

				AllowedValueItem selectedItem = null;

				// Each allowed value becomes one item. If several items match initialTAValue, the
				// last one is selected. If none match, SelectedItem is set to null and nothing is
				// preselected.
				foreach (var de in ((IAllowedValueList)parameterI4000.Option).AllowedValues)
				{
					var item = new AllowedValueItem(de.Key, de.Value);
					comboBoxApplicationSelection.Items.Add(item);

					if (item.ParameterValue.Value.ToString() == initialTAValue)
					{
						selectedItem = item;
					}
				}

				comboBoxApplicationSelection.SelectedItem = selectedItem;
			}

			UpdateOkButtonState();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// OK is enabled unless both the reported I2013:1 value and a selection exist and compare
		/// equal, so a missing value never blocks the button.
		/// </summary>
		void UpdateOkButtonState()
		{
			buttonOk.Enabled = true;

			if (ParameterValueI2013S1 == null)
			{
				return;
			}

			var selectedItem = comboBoxApplicationSelection.SelectedItem as AllowedValueItem;

			if (selectedItem == null)
			{
				return;
			}

			buttonOk.Enabled = ParameterValueI2013S1.Compare(selectedItem.ParameterValue) != 0;
		}

		#endregion

		#region Control events

		private void ChangeTechnologyApplicationForm_Load(object sender, EventArgs e)
		{
			parameterMonitorComponent.Start();
		}

		private void ChangeTechnologyApplicationForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			parameterMonitorComponent.Stop();
		}

		/// <summary>
		/// Shows the picture and description for the selected value text. For example "42" shows
		/// the cross cutter resources, and a value with no case clears the picture.
		/// </summary>
		private void comboBoxApplicationSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			var selectedItem = comboBoxApplicationSelection.SelectedItem as AllowedValueItem;

			if (selectedItem == null)
			{
				return;
			}

			this.UpdateOkButtonState();

			switch (selectedItem.ParameterValue.Value.ToString())
			{
				case "0":
					pictureBoxTa.Image = Resource.ic_ta_cia402_100x100;
					labelTaDescription.Text = Resource.ic_ta_cia402;
					break;
				case "1":
					pictureBoxTa.Image = Resource.ic_ta_cia402_advanced_100x100;
					labelTaDescription.Text = Resource.ic_ta_cia402_advanced;
					break;
				case "10":
					pictureBoxTa.Image = Resource.ic_ta_speed_control_100x100;
					labelTaDescription.Text = Resource.ic_ta_speed_control;
					break;
				case "20":
					pictureBoxTa.Image = Resource.ic_ta_table_positioning_100x100;
					labelTaDescription.Text = Resource.ic_ta_table_positioning;
					break;
				case "40":
					pictureBoxTa.Image = Resource.ic_ta_electronic_gear_100x100;
					labelTaDescription.Text = Resource.ic_ta_electronic_gear;
					break;
				case "41":
					pictureBoxTa.Image = Resource.ic_ta_syncronisation_100x100;
					labelTaDescription.Text = Resource.ic_ta_syncronisation;
					break;
				case "42":
					pictureBoxTa.Image = Resource.ic_cross_cutter_100x100;
					labelTaDescription.Text = Resource.ic_cross_cutter;
					break;
				case "50":
					pictureBoxTa.Image = Resource.ic_ta_winder_100x100;
					labelTaDescription.Text = Resource.ic_ta_winder_speed_controlled;
					break;
				case "51":
					pictureBoxTa.Image = Resource.ic_ta_winder_100x100;
					labelTaDescription.Text = Resource.ic_ta_winder_torque_controlled;
					break;
				case "10000":
					pictureBoxTa.Image = Resource.ic_ta_user_100x100;
					labelTaDescription.Text = Resource.ic_ta_user;
					break;
				default:
					pictureBoxTa.Image = null;
					labelTaDescription.Text = Resource.ic_ta_unknown;
					break;
			}
		}

		/// <summary>
		/// When the change fails, the dialog stays open and the status strip shows the reason.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			var selectedItem = comboBoxApplicationSelection.SelectedItem as AllowedValueItem;

			if (selectedItem == null)
			{
				return;
			}

			if (ChangeTechnologyApplication(selectedItem.ParameterValue))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Runs in order: read the baseline of parameter 4120:2, write the chosen value, write 1 to
		/// 0x2022:3 to start the download, poll the download state, then poll 4120:2 until it
		/// differs from the baseline. Every step blocks the calling thread with 100 ms sleeps.
		/// </summary>
		bool ChangeTechnologyApplication(IParameterValue parameterValueI4000)
		{
			try
			{
				// read I1018:2
				var parameterI4120 = ParameterManager.GetIndexParameter(Device, 4120, 2);
				var parameterResultWrite = ParameterManager.Read(parameterI4120);

				if (parameterResultWrite.HasError)
				{
					statusLabel.Text = parameterResultWrite.Error.ToString();
					return false;
				}

				var parameterValueOriginalI4120 = parameterResultWrite.ParameterValue;

				// write I4000
				parameterResultWrite = ParameterManager.Write(parameterValueI4000);

				if (parameterResultWrite.HasError)
				{
					statusLabel.Text = parameterResultWrite.Error.ToString();
					return false;
				}

				// start download
				var parameterI8226S3 = ParameterManager.GetIndexParameter(Device, 0x2022, 3);
				var parameterValueDownloadStart = ParameterManager.CreateParameterValue(parameterI8226S3, null, 1);
				parameterResultWrite = ParameterManager.Write(parameterValueDownloadStart);

				if (parameterResultWrite.HasError)
				{
					statusLabel.Text = parameterResultWrite.Error.ToString();
					return false;
				}

				// download is running; give up when the state has not changed for 30 seconds
				string lastValue = null;
				var downloadFinished = false;
				// The deadline resets each time the state value changes. For example, readings of
				// 1, then 25, then 0 each push the 30-second window forward.
				var downloadTimeout = DateTime.Now.AddSeconds(30);

				while (DateTime.Now < downloadTimeout)
				{
					Thread.Sleep(100);
					var parameterResult = ParameterManager.Read(parameterI8226S3);

					if (!parameterResult.HasError)
					{
						var value = parameterResult.ParameterValue.DeviceValue.ToString();
						// A non-numeric state throws FormatException here, and the outer catch
						// shows its message and returns false.
						var progress = int.Parse(value, CultureInfo.InvariantCulture);

						statusLabel.Text = parameterI8226S3.DisplayName + ": " + parameterResult.ParameterValue.ValueText;

						// Download state: 0 means finished, and 1, 2 or 20 to 99 mean still
						// running. Any other value returns false, leaving the device's status text
						// shown. Read errors just poll again until the state window runs out.
						if (value != lastValue)
						{
							lastValue = value;
							downloadTimeout = DateTime.Now.AddSeconds(30);
						}

						if (value == "0")
						{
							downloadFinished = true;
							break;
						}

						if (value == "1" || value == "2" || (progress >= 20 && progress <= 99))
						{
							continue;
						}

						// error
						return false;
					}
				}

				// The loop also ends without success when the state stays unchanged for 30 seconds
				// or every read fails.
				if (!downloadFinished)
				{
					return false;
				}

				// This second wait has a fixed 30-second limit with no reset. Read errors are
				// skipped until the limit expires.
				var timeout = DateTime.Now.AddSeconds(30);

				while (DateTime.Now < timeout)
				{
					// a little wait
					Thread.Sleep(100);

					// read I1018:2 to check if value was changed
					var parameterResult = ParameterManager.Read(parameterI4120);

					if (!parameterResult.HasError)
					{
						// compare the values of I1018:2. application is changed if values are not equal
						int comparesResult = parameterValueOriginalI4120.Compare(parameterResult.ParameterValue);

						if (comparesResult != 0)
						{
							return true;
						}
					}
				}

				statusLabel.Text = Resource.TimeoutI1018S2;
				return false;
			}
			catch (Exception exception)
			{
				// Any exception from the reads, the writes or parsing ends the change with its
				// message shown and false returned.
				statusLabel.Text = exception.Message;
			}

			return false;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Error results are ignored, so the last good I2013:1 value stays in use for the OK check.
		/// </summary>
		private void parameterValueComponentI2013S1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e.ParameterResult.HasError)
			{
				return;
			}

			ParameterValueI2013S1 = e.ParameterResult.ParameterValue;
			UpdateOkButtonState();
		}

		#endregion

		/// <summary>
		/// An entry for the drop-down. ToString returns ParameterValue.ValueText, which is what the
		/// list displays, rather than Text.
		/// </summary>
		public class AllowedValueItem
		{
			public AllowedValueItem(IParameterValue parameterValue, string text)
			{
				ParameterValue = parameterValue;
				Text = text;
			}

			#region Properties

			public IParameterValue ParameterValue { get; }
			public string Text { get; }

			#endregion

			#region Methods

			public override string ToString()
			{
				return ParameterValue.ValueText;
			}

			#endregion
		}
	}
}
