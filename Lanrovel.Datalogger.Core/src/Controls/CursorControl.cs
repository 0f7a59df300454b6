/*
 * Shows cursor readings for one data set. It fills a drop-down with the set's channels, keeps the
 * set's CursorChannel in step with the selection, and writes the cursor position and delta into
 * four read-only text boxes. InitializeControl stores the data set, reloads the list and
 * refreshes. Every UpdateCursorFrame overload ends in the IChannel version, which formats the X
 * values as time text and the Y values as decimals with units or as hex. Clicking either Y label
 * flips a shared hex flag and redraws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Datalogger.Core.HelperClasses;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;

namespace Lanrovel.Datalogger.Core.Controls
{
	public partial class CursorControl : UserControl
	{
		#region Fields

		/// <summary>
		/// When true, both Y boxes show rounded hex values prefixed with "x" and the unit labels
		/// are blank. InitializeControl resets it to false and either Y label click flips it.
		/// </summary>
		private bool showCursorValueHex;
		/// <summary>
		/// True only while InitializeComponent runs, so a SelectedIndexChanged raised during
		/// designer setup returns before it reaches activeDataSet, which is still null then.
		/// </summary>
		private bool boolInit;

		/// <summary>
		/// Set by InitializeControl. The parameterless and channel-number UpdateCursorFrame
		/// overloads read it without a null check, so they need a non-null set.
		/// </summary>
		private IDataSet activeDataSet;

		#endregion

		#region Constructor

		public CursorControl()
		{
			this.boolInit = true;
			this.InitializeComponent();
			this.boolInit = false;
		}

		#endregion

		#region Private Methods (1) 

		/// <summary>
		/// Writes the chosen channel back as the data set's cursor channel but does not redraw the
		/// values. Selections made by LoadCursorChannelComboBox and SelectChannel also pass through
		/// here.
		/// </summary>
		private void cmbCursorChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Items.Clear leaves no selection, so this can run with a null SelectedItem while the
			// list is being rebuilt.
			if (this.boolInit || this.cmbCursorChannel.SelectedItem == null)
			{
				return;
			}

			ComboBoxItem cmbItem = (ComboBoxItem)this.cmbCursorChannel.SelectedItem;
			this.activeDataSet.CursorChannel = (IChannel)cmbItem.Value;
		}

		#endregion

		#region Public Methods (6) 

		/// <summary>
		/// A null set blanks the four boxes and empties the list but does not change Enabled.
		/// </summary>
		public void InitializeControl(IDataSet activeDataSet)
		{
			this.activeDataSet = activeDataSet;
			this.boolInit = false;
			this.showCursorValueHex = false;
			if (this.activeDataSet == null)
			{
				this.txtCursorValueX.Text = string.Empty;
				this.txtCursorValueY.Text = string.Empty;
				this.txtCursorDeltaYValue.Text = string.Empty;
				this.txtCursorDeltaXValue.Text = string.Empty;
				this.cmbCursorChannel.Items.Clear();
				return;
			}
			LoadCursorChannelComboBox();
			UpdateCursorFrame();
		}

		/// <summary>
		/// Lists the channels in ascending channel number, each labelled with its number in the
		/// regional culture, and preselects the set's cursor channel. If that channel is not in the
		/// list, the first item is selected and becomes the cursor channel. Example: channels 3, 1,
		/// 2 with a null cursor channel give items "1", "2", "3" with "1" selected. Returns false,
		/// and disables the control, when there are no channels.
		/// </summary>
		public bool LoadCursorChannelComboBox()
		{
			bool blState = false;
			ComboBoxItem cmbItem = null;
			IChannel activeChannel = null;
			IChannel cursorChannel = null;
			List<int> channelList;

			try
			{
				this.txtCursorDeltaXValue.Text = string.Empty;
				this.txtCursorDeltaYValue.Text = string.Empty;
				this.txtCursorValueX.Text = string.Empty;
				this.txtCursorValueY.Text = string.Empty;
				this.cmbCursorChannel.Items.Clear();

				channelList = new List<int>();
				if (this.activeDataSet != null && this.activeDataSet.Channels.Count != 0)
				{
					foreach (IChannel channel in this.activeDataSet.Channels.ToList())
					{
						channelList.Add((int)channel.ChannelNumber);
					}
					channelList.Sort();
				}

				if (channelList.Count == 0)
				{
					this.Enabled = false;
					return false;
				}
				cursorChannel = this.activeDataSet.CursorChannel;

				for (int blCounter = 0; blCounter < channelList.Count; blCounter++)
				{
					activeChannel = this.activeDataSet.Channels.GetChannel(channelList[blCounter]);
					blState = true;
					ComboBoxItem controlItem = new ComboBoxItem(activeChannel, Convert.ToString(channelList[blCounter], CultureSettings.RegionalSettings));
					this.cmbCursorChannel.Items.Add(controlItem);
					// Compares references, so a match needs the same channel object that
					// Channels.GetChannel returns.
					if (cursorChannel == activeChannel)
					{
						cmbItem = controlItem;
					}
				}

				if (cmbItem == null)
				{
					this.cmbCursorChannel.SelectedIndex = 0;
					ComboBoxItem guiItem = (ComboBoxItem)this.cmbCursorChannel.SelectedItem;
					if (guiItem != null && guiItem.Value != null)
					{
						this.activeDataSet.CursorChannel = (IChannel)guiItem.Value;
					}
					else
					{
						return false;
					}
				}
				else
				{
					this.cmbCursorChannel.SelectedItem = cmbItem;
				}

				this.Enabled = blState;
				return true;
			}
			finally
			{
				channelList = null;
				cmbItem = null;
				activeChannel = null;
				cursorChannel = null;
			}
		}

		/// <summary>
		/// Matches on the item text, formatted with the same culture as the labels built in
		/// LoadCursorChannelComboBox. Does nothing if the drop-down is disabled or no item matches.
		/// </summary>
		public void SelectChannel(int channelNumber)
		{
			if (!this.cmbCursorChannel.Enabled)
			{
				return;
			}

			foreach (ComboBoxItem cmbItem in this.cmbCursorChannel.Items)
			{
				if (cmbItem.DisplayValue.ToString() == channelNumber.ToString(CultureSettings.RegionalSettings))
				{
					this.cmbCursorChannel.SelectedItem = cmbItem;
					return;
				}
			}
		}

		public bool UpdateCursorFrame()
		{
			return UpdateCursorFrame(this.activeDataSet.CursorChannel);
		}

		/// <summary>
		/// Returns false when GetChannel yields null for that number.
		/// </summary>
		public bool UpdateCursorFrame(int channelNumber)
		{
			IChannel activeChannel = this.activeDataSet.Channels.GetChannel(channelNumber);
			return (activeChannel != null && (UpdateCursorFrame(activeChannel)));
		}

		/// <summary>
		/// Returns false after blanking the boxes when the list is empty or the channel has no
		/// curve points, and also when the data set reports an error. Any exception sets all four
		/// boxes to Strings.NoData and returns false. The Y unit labels keep their old text on all
		/// of these paths.
		/// </summary>
		public bool UpdateCursorFrame(IChannel channel)
		{
			try
			{
				if (channel == null)
				{
					return false;
				}

				if (this.cmbCursorChannel.Items.Count == 0 || !channel.HasCurvePoints)
				{
					this.txtCursorDeltaXValue.Text = string.Empty;
					this.txtCursorDeltaYValue.Text = string.Empty;
					this.txtCursorValueX.Text = string.Empty;
					this.txtCursorValueY.Text = string.Empty;
					return false;
				}

				StringBuilder strTxt;
				CursorFrameDetails cursorDetails;

				if (this.activeDataSet.IsScaleTypeTime)
				{
					cursorDetails = this.activeDataSet.GetCursorDateTime(channel, true);
					if (cursorDetails.HasError)
					{
						return false;
					}

					// Hours, minutes and seconds are not zero-padded, e.g. 09:05:03.007 shows as "9:5:3.007".
					strTxt = new StringBuilder(cursorDetails.Timestamp.Hour.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(cursorDetails.Timestamp.Minute.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(cursorDetails.Timestamp.Second.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(".");
					strTxt.Append(cursorDetails.Timestamp.Millisecond.ToString("000", CultureSettings.RegionalSettings));

					//Label for the cursorControl
					this.txtCursorValueX.Text = strTxt.ToString();

					//calc the hh:mm:ss difference
					strTxt = new StringBuilder(cursorDetails.DeltaTimeSpan.Hours.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(cursorDetails.DeltaTimeSpan.Minutes.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(cursorDetails.DeltaTimeSpan.Seconds.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(".");
					strTxt.Append(cursorDetails.DeltaTimeSpan.Milliseconds.ToString("000", CultureSettings.RegionalSettings));

					//Label for the cursorControl
					this.txtCursorDeltaXValue.Text = strTxt.ToString();
				}
				else
				{
					cursorDetails = this.activeDataSet.GetCursorValues(channel);
					if (cursorDetails.HasError)
					{
						return false;
					}

					//get time stamp
					TimeSpan timespan = new TimeSpan((long)cursorDetails.HorizontalValue * TimeSpan.TicksPerSecond);
					double milliseconds = ((cursorDetails.HorizontalValue % 1) * 1000);
					strTxt = new StringBuilder(timespan.Hours.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(timespan.Minutes.ToString("00", CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(timespan.Seconds.ToString("00", CultureSettings.RegionalSettings));
					strTxt.Append(":");
					// The "000.####" format keeps at least three integer digits and up to four
					// decimals, for example 7.25 shows as "007.25" with the regional decimal
					// separator.
					strTxt.Append(milliseconds.ToString("000.####", CultureSettings.RegionalSettings));

					//Label for the cursorControl
					this.txtCursorValueX.Text = strTxt.ToString();

					//calc the hh:mm:ss difference
					timespan = new TimeSpan((long)cursorDetails.HorizontalDelta * TimeSpan.TicksPerSecond);
					milliseconds = ((cursorDetails.HorizontalDelta % 1) * 1000);
					strTxt = new StringBuilder(timespan.Hours.ToString(CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(timespan.Minutes.ToString("00", CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(timespan.Seconds.ToString("00", CultureSettings.RegionalSettings));
					strTxt.Append(":");
					strTxt.Append(milliseconds.ToString("000.####", CultureSettings.RegionalSettings));

					//Label for the cursorControl
					this.txtCursorDeltaXValue.Text = strTxt.ToString();
				}

				if (!cursorDetails.HasError)
				{
					if (this.showCursorValueHex)
					{
						// Math.Round rounds halves to even by default, then the value is printed
						// as uppercase hex, for example 254.6 gives 255, which shows as "xFF". A
						// negative value prints as sixteen hex digits in two's complement.
						this.txtCursorDeltaYValue.Text = "x" + (Convert.ToInt64(Math.Round(cursorDetails.VerticalDelta, 0)).ToString("X", CultureSettings.RegionalSettings));
						this.txtCursorValueY.Text = "x" + (Convert.ToInt64(Math.Round(cursorDetails.VerticalValue.Value, 0)).ToString("X", CultureSettings.RegionalSettings));
						this.lblUnitY.Text = string.Empty;
						this.lblUnitDeltaY.Text = string.Empty;
					}
					else
					{
						double d;
						d = Utility.GetValue(cursorDetails.VerticalDelta);
						this.txtCursorDeltaYValue.Text = d.ToString(CultureSettings.RegionalSettings);
						this.lblUnitDeltaY.Text = Utility.EngUnit;
						d = Utility.GetValue(cursorDetails.VerticalValue.Value);
						this.txtCursorValueY.Text = d.ToString(CultureSettings.RegionalSettings);
						this.lblUnitY.Text = Utility.EngUnit;
					}
				}
				else
				{
					this.txtCursorValueY.Text = "-";
					this.txtCursorDeltaYValue.Text = "-";
				}

				return true;
			}
			catch
			{
				this.txtCursorValueY.Text = Strings.NoData;
				this.txtCursorDeltaYValue.Text = Strings.NoData;
				this.txtCursorValueX.Text = Strings.NoData;
				this.txtCursorDeltaXValue.Text = Strings.NoData;
				return false;
			}
		}

		#endregion

		#region Eventhandler (2) 

		/// <summary>
		/// Both Y labels flip the same flag, so clicking either one switches both Y boxes between
		/// decimal and hex.
		/// </summary>
		private void lblCursorValueY_Click(object sender, EventArgs e)
		{
			if (this.activeDataSet == null)
			{
				return;
			}
			this.showCursorValueHex = !this.showCursorValueHex;
			UpdateCursorFrame(this.activeDataSet.CursorChannel);
		}

		private void lblDeltaYValue_Click(object sender, EventArgs e)
		{
			if (this.activeDataSet == null)
			{
				return;
			}
			this.showCursorValueHex = !this.showCursorValueHex;
			UpdateCursorFrame(this.activeDataSet.CursorChannel);
		}

		#endregion

		/// <summary>
		/// InitializeComponent never assigns components, so the guard skips it. The base call
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
