/*
 * Shows and edits ten alarm suppression parameters of a device in a WinForms control. Initialize
 * must be called after construction. It stores the device and error list, hooks connection and
 * write-protection events, builds ten SuppressedAlarm rows bound to the grid, and subscribes to
 * their parameters. Read results arrive through Notify, which fills each row's value, hex text and
 * fault message; for index 1 it also sets which radio button is checked. The radio buttons write
 * either the all-ones value or zero to index 1, the edit dialog writes its returned rows back, and
 * Dispose unsubscribes and unhooks the events.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;
using Unity;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression
{
	/// <summary>
	/// Implements IParameterSubscriber so the parameter manager can push read results for the
	/// subscribed parameters into Notify.
	/// </summary>
	internal class AlarmSuppressionControl : UserControl, IParameterSubscriber
	{
		private const uint MinimumHexValue = 0x0;

		/// <summary>
		/// Value of the index-1 parameter that this control treats as "suppress all alarms"; any
		/// other value selects the per-alarm mode.
		/// </summary>
		private const uint MaximumHexValue = 0xFFFFFFFF;

		private IDevice device;

		private ParameterOperationsHelper parameterOperationsHelper;

		private bool isOnlineDevice;

		/// <summary>
		/// Last value read for index 1. It drives the radio button selection and also lets the
		/// radio handlers skip writing a value the device already holds.
		/// </summary>
		private uint firstAlarmSuppressionParameterValue;

		private IEnumerable<LXDError> errorList;

		private List<SuppressedAlarm> suppressedAlarms;

		private List<IParameter> alarmSuppressionParameters;

		private IApplicationController applicationController;

		private IParameterManager parameterManager;

		private IConnectionManager connectionManager;

		private IWriteAccessProtectionManager writeAccessProtectionManager;

		private IContainer components;

		private Label labelHeading;

		private RadioButton radioButtonSuppressAllAlarms;

		private RadioButton radioButtonSuppressSelectedAlarms;

		private BindingSource bindingSourceSuppressedAlarmsDataGridView;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

		private Button buttonEdit;

		private Panel panelSuppressSelectedAlarms;

		private DataGridView dataGridViewSuppressedAlarms;

		private DataGridViewTextBoxColumn columnValue;

		private DataGridViewTextBoxColumn columnNumber;

		private DataGridViewTextBoxColumn columnAddress;

		private DataGridViewTextBoxColumn HexValue;

		private DataGridViewTextBoxColumn columnFaultMessage;

		/// <summary>
		/// Index 1 of the same parameter whose ten indices fill the grid; Notify compares row ids
		/// against it by equality.
		/// </summary>
		private readonly ParameterId firstAlarmSuppressionParameterId = new IndexId(10332, 1);

		/// <summary>
		/// Each service property resolves its service from SystemManager on first read and caches
		/// it in the backing field; if the field already holds a value, that value is used instead.
		/// </summary>
		[Dependency]
		private IApplicationController ApplicationController
		{
			get
			{
				return applicationController ?? (applicationController = SystemManager.GetService<IApplicationController>());
			}
		}

		[Dependency]
		private IParameterManager ParameterManager
		{
			get
			{
				return parameterManager ?? (parameterManager = SystemManager.GetService<IParameterManager>());
			}
		}

		[Dependency]
		private IConnectionManager ConnectionManager
		{
			get
			{
				return connectionManager ?? (connectionManager = SystemManager.GetService<IConnectionManager>());
			}
		}

		[Dependency]
		private IWriteAccessProtectionManager WriteAccessProtectionManager
		{
			get
			{
				return writeAccessProtectionManager ?? (writeAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>());
			}
		}

		public AlarmSuppressionControl()
		{
			InitializeComponent();
		}

		public void Initialize(IDevice currentDevice, IEnumerable<LXDError> currentErrorList)
		{
			device = currentDevice;
			errorList = currentErrorList;
			parameterOperationsHelper = new ParameterOperationsHelper(device);
			// The state is read only once, here. Any state other than Lost counts as an online
			// device for the control's lifetime, so a device that was lost at opening never reacts
			// to later connection changes.
			ConnectionState connectionState = ConnectionManager.GetConnectionState(device);
			isOnlineDevice = connectionState != ConnectionState.Lost;
			InitializeValueColumnsBackColor(connectionState);
			ConnectionManager.ConnectionStateChanged += ConnectionManager_OnConnectionStateChanged;
			WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManager_OnWriteAccessProtectionStateChanged;
			InitializeSuppressedAlarmsAndParameters();
			InitializeRadiobuttons();
		}

		/// <summary>
		/// Example: state Online keeps the designer's khaki value column; an online device in
		/// another state, such as Closed, gets the read-error color; a lost device gets the default
		/// control color.
		/// </summary>
		private void InitializeValueColumnsBackColor(ConnectionState connectionState)
		{
			if (isOnlineDevice)
			{
				if (connectionState != ConnectionState.Online)
				{
					UpdateValueColumnsBackColor(Colors.ReadError);
				}
			}
			else
			{
				UpdateValueColumnsBackColor(Control.DefaultBackColor);
			}
		}

		private void UpdateValueColumnsBackColor(Color color)
		{
			// Column index 2 is the HexValue column, the third column added in
			// InitializeComponent.
			dataGridViewSuppressedAlarms.Columns[2].DefaultCellStyle.BackColor = color;
		}

		private void ConnectionManager_OnConnectionStateChanged(object sender, DeviceEventArgs e)
		{
			if (!isOnlineDevice)
			{
				return;
			}
			// States other than Lost, Closed and Online leave the color unchanged.
			switch (ConnectionManager.GetConnectionState(device))
			{
			case ConnectionState.Lost:
			case ConnectionState.Closed:
				UpdateValueColumnsBackColor(Colors.ReadError);
				break;
			case ConnectionState.Online:
				UpdateValueColumnsBackColor(Colors.DeviceReadOnlyValue);
				break;
			}
		}

		private void WriteAccessProtectionManager_OnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs e)
		{
			// A later change of write protection re-enables the buttons only when the tool does
			// not run read-only.
			if (!ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly) && WriteAccessProtectionManager.GetWriteAccessProtectionState(device) == WriteProtectionState.NotSet)
			{
				EnableRadioButtons();
			}
			else
			{
				DisableRadioButtons();
			}
		}

		private void EnableRadioButtons()
		{
			radioButtonSuppressAllAlarms.Enabled = (radioButtonSuppressSelectedAlarms.Enabled = true);
		}

		private void DisableRadioButtons()
		{
			radioButtonSuppressAllAlarms.Enabled = (radioButtonSuppressSelectedAlarms.Enabled = false);
		}

		private void InitializeSuppressedAlarmsAndParameters()
		{
			suppressedAlarms = new List<SuppressedAlarm>();
			alarmSuppressionParameters = new List<IParameter>();
			// Builds indices 1 to 10. Each row's Number equals its index, so the grid lists rows 1
			// to 10 in order.
			for (int i = 1; i <= 10; i++)
			{
				IndexId parameterId = new IndexId(10332, i);
				suppressedAlarms.Add(new SuppressedAlarm
				{
					Number = i,
					Address = parameterId.IdString,
					ParameterId = parameterId
				});
				alarmSuppressionParameters.Add(parameterOperationsHelper.GetParameter(parameterId));
			}
			bindingSourceSuppressedAlarmsDataGridView.DataSource = suppressedAlarms;
			IEnumerable<IParameter> parameters = alarmSuppressionParameters;
			// Subscribing last means notifications can only arrive after every row exists and the
			// list is bound to the grid.
			ParameterManager.Subscribe(this, parameters);
		}

		public void Notify(IParameterResult parameterResult)
		{
			// A failed read changes no row; a message is shown only for a device that was lost
			// when the control was opened.
			if (parameterResult.HasError)
			{
				if (!isOnlineDevice)
				{
					ShowErrorMessage(OperationType.Read, parameterResult.Parameter.Id);
				}
				return;
			}
			SuppressedAlarm suppressedAlarm = suppressedAlarms.Find((SuppressedAlarm alarm) => alarm.ParameterId == parameterResult.Parameter.Id);
			RefreshSuppressedAlarm(suppressedAlarm, parameterResult);
			// ResetBindings(false) refreshes the grid from the list after the row object was
			// changed in place.
			bindingSourceSuppressedAlarmsDataGridView.ResetBindings(false);
			if (suppressedAlarm.ParameterId == firstAlarmSuppressionParameterId)
			{
				// The value is stored before the radio button is checked, so the CheckedChanged
				// handlers see it as already equal and skip writing it back.
				firstAlarmSuppressionParameterValue = suppressedAlarm.Value;
				CheckAppropriateRadioButton();
			}
		}

		private void CheckAppropriateRadioButton()
		{
			if (firstAlarmSuppressionParameterValue.Equals(MaximumHexValue))
			{
				radioButtonSuppressAllAlarms.Checked = true;
			}
			else
			{
				radioButtonSuppressSelectedAlarms.Checked = true;
			}
		}

		private void RefreshSuppressedAlarm(SuppressedAlarm suppressedAlarm, IParameterResult result)
		{
			// Convert.ToUInt32 throws for a negative value or one above 0xFFFFFFFF. Zero marks an
			// empty slot and shows "-". Any other value is looked up by Number in errorList: the
			// first match gives its localized text, and no match gives the unknown-fault text.
			uint value = Convert.ToUInt32(result.ParameterValue.Value);
			suppressedAlarm.Value = value;
			suppressedAlarm.HexValue = result.ParameterValue.ValueText;
			if (value == 0)
			{
				suppressedAlarm.FaultMessage = "-";
				return;
			}
			LXDError error = (from lxdError in errorList
			where lxdError.Number == value
			select lxdError).FirstOrDefault();
			suppressedAlarm.FaultMessage = ((error != null) ? error.GetLocalizedCDATA(CultureInfo.CurrentUICulture) : Resource.UnknownFault);
		}

		private void InitializeRadiobuttons()
		{
			// This only disables. The buttons start enabled from the designer, and later changes
			// go through the write-protection handler.
			if (ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly) | (WriteAccessProtectionManager.GetWriteAccessProtectionState(device) != WriteProtectionState.NotSet))
			{
				DisableRadioButtons();
			}
		}

		private static void ShowErrorMessage(OperationType operationType, ParameterId erroneousParameterId)
		{
			MessageBox.Show(((operationType == OperationType.Read) ? Resource.ReadOperationErrorMessage : Resource.WriteOperationErrorMessage) + "\n" + erroneousParameterId.IdString, Resource.ParameterError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void RadioButtonSuppressAllAlarms_CheckedChanged(object sender, EventArgs e)
		{
			// Writes only when the stored value differs, so checking this button from Notify after
			// reading 0xFFFFFFFF causes no write. The panel visibility is updated even when the
			// write fails.
			if (radioButtonSuppressAllAlarms.Checked && firstAlarmSuppressionParameterValue != MaximumHexValue && parameterOperationsHelper.WriteParameter(firstAlarmSuppressionParameterId, MaximumHexValue).HasError)
			{
				ShowErrorMessage(OperationType.Write, firstAlarmSuppressionParameterId);
			}
			SetSuppressedSelectedAlarmsPanelVisibility();
		}

		private void SetSuppressedSelectedAlarmsPanelVisibility()
		{
			panelSuppressSelectedAlarms.Visible = radioButtonSuppressSelectedAlarms.Checked;
		}

		private void RadioButtonSuppressSelectedAlarms_CheckedChanged(object sender, EventArgs e)
		{
			// Same pattern as the all-alarms handler, but with zero. Checking one radio button
			// unchecks the other, so both handlers run and both refresh the panel.
			if (radioButtonSuppressSelectedAlarms.Checked && firstAlarmSuppressionParameterValue != 0 && parameterOperationsHelper.WriteParameter(firstAlarmSuppressionParameterId, 0u).HasError)
			{
				ShowErrorMessage(OperationType.Write, firstAlarmSuppressionParameterId);
			}
			SetSuppressedSelectedAlarmsPanelVisibility();
		}

		private void ButtonEdit_Click(object sender, EventArgs e)
		{
			AlarmSuppressionEditForm alarmSuppressionEditForm = new AlarmSuppressionEditForm(device, suppressedAlarms, errorList);
			DialogResult dialogResult = alarmSuppressionEditForm.ShowDialog();
			// Results are applied only on OK and only when the tool does not run read-only; the
			// switch is read after the dialog closes.
			bool switchSet = ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly);
			if (dialogResult == DialogResult.OK && !switchSet)
			{
				UpdateSuppressedAlarms(alarmSuppressionEditForm.GetUpdatedAlarms());
			}
		}

		private void UpdateSuppressedAlarms(IEnumerable<SuppressedAlarm> updatedAlarms)
		{
			List<ParameterId> list = new List<ParameterId>();
			// Every row is written, even after an earlier failure; the ids that failed are
			// collected and reported together in one message.
			foreach (SuppressedAlarm updatedAlarm in updatedAlarms)
			{
				if (parameterOperationsHelper.WriteParameter(updatedAlarm.ParameterId, updatedAlarm.Value).HasError)
				{
					list.Add(updatedAlarm.ParameterId);
				}
			}
			if (list.Any())
			{
				ShowErrorMessage(OperationType.Write, list);
			}
		}

		private static void ShowErrorMessage(OperationType operationType, IList<ParameterId> erroneousParameterIds)
		{
			string text = ((operationType == OperationType.Read) ? Resource.ReadOperationErrorMessage : Resource.WriteOperationErrorMessage);
			StringBuilder stringBuilder = new StringBuilder(200);
			stringBuilder.AppendLine(text);
			// Ids are joined with commas, five on the first line and the rest on the next. Example
			// with seven ids a to g: the message text line, then "a, b, c, d, e,", then "f, g".
			for (int i = 0; i < erroneousParameterIds.Count; i++)
			{
				switch (i)
				{
				case 0:
				case 5:
					stringBuilder.Append(erroneousParameterIds[i].IdString ?? "");
					continue;
				case 4:
					stringBuilder.AppendLine(", " + erroneousParameterIds[i].IdString + ",");
					continue;
				}
				stringBuilder.Append(", " + erroneousParameterIds[i].IdString);
			}
			MessageBox.Show(stringBuilder.ToString(), Resource.ParameterError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The null check covers a control that was disposed without Initialize having run.
				// Unsubscribe is given the same list that was subscribed.
				if (alarmSuppressionParameters != null)
				{
					ParameterManager.Unsubscribe(this, alarmSuppressionParameters);
				}
				// Removing the handlers stops service events from reaching the disposed control.
				ConnectionManager.ConnectionStateChanged -= ConnectionManager_OnConnectionStateChanged;
				WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManager_OnWriteAccessProtectionStateChanged;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The grid has AutoGenerateColumns off and four columns bound by
		/// DataPropertyName to SuppressedAlarm's Number, Address, HexValue and FaultMessage; texts
		/// and positions come from the resource manager.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AlarmSuppressionControl));
			DataGridViewCellStyle alternatingRowsCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle hexValueCellStyle = new DataGridViewCellStyle();
			labelHeading = new Label();
			radioButtonSuppressAllAlarms = new RadioButton();
			radioButtonSuppressSelectedAlarms = new RadioButton();
			buttonEdit = new Button();
			panelSuppressSelectedAlarms = new Panel();
			dataGridViewSuppressedAlarms = new DataGridView();
			columnNumber = new DataGridViewTextBoxColumn();
			columnAddress = new DataGridViewTextBoxColumn();
			HexValue = new DataGridViewTextBoxColumn();
			columnFaultMessage = new DataGridViewTextBoxColumn();
			bindingSourceSuppressedAlarmsDataGridView = new BindingSource(components);
			dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
			panelSuppressSelectedAlarms.SuspendLayout();
			((ISupportInitialize)dataGridViewSuppressedAlarms).BeginInit();
			((ISupportInitialize)bindingSourceSuppressedAlarmsDataGridView).BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(labelHeading, "labelHeading");
			labelHeading.Name = "labelHeading";
			componentResourceManager.ApplyResources(radioButtonSuppressAllAlarms, "radioButtonSuppressAllAlarms");
			radioButtonSuppressAllAlarms.Name = "radioButtonSuppressAllAlarms";
			radioButtonSuppressAllAlarms.TabStop = true;
			radioButtonSuppressAllAlarms.UseVisualStyleBackColor = true;
			radioButtonSuppressAllAlarms.CheckedChanged += RadioButtonSuppressAllAlarms_CheckedChanged;
			componentResourceManager.ApplyResources(radioButtonSuppressSelectedAlarms, "radioButtonSuppressSelectedAlarms");
			radioButtonSuppressSelectedAlarms.Name = "radioButtonSuppressSelectedAlarms";
			radioButtonSuppressSelectedAlarms.TabStop = true;
			radioButtonSuppressSelectedAlarms.UseVisualStyleBackColor = true;
			radioButtonSuppressSelectedAlarms.CheckedChanged += RadioButtonSuppressSelectedAlarms_CheckedChanged;
			componentResourceManager.ApplyResources(buttonEdit, "buttonEdit");
			buttonEdit.Name = "buttonEdit";
			buttonEdit.UseVisualStyleBackColor = true;
			buttonEdit.Click += ButtonEdit_Click;
			panelSuppressSelectedAlarms.Controls.Add(dataGridViewSuppressedAlarms);
			panelSuppressSelectedAlarms.Controls.Add(buttonEdit);
			componentResourceManager.ApplyResources(panelSuppressSelectedAlarms, "panelSuppressSelectedAlarms");
			panelSuppressSelectedAlarms.Name = "panelSuppressSelectedAlarms";
			dataGridViewSuppressedAlarms.AllowUserToAddRows = false;
			dataGridViewSuppressedAlarms.AllowUserToDeleteRows = false;
			dataGridViewSuppressedAlarms.AllowUserToResizeRows = false;
			alternatingRowsCellStyle.WrapMode = DataGridViewTriState.True;
			dataGridViewSuppressedAlarms.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
			dataGridViewSuppressedAlarms.AutoGenerateColumns = false;
			dataGridViewSuppressedAlarms.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			dataGridViewSuppressedAlarms.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
			dataGridViewSuppressedAlarms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewSuppressedAlarms.Columns.AddRange(new DataGridViewColumn[]
			{
				columnNumber,
				columnAddress,
				HexValue,
				columnFaultMessage
			});
			dataGridViewSuppressedAlarms.DataSource = bindingSourceSuppressedAlarmsDataGridView;
			defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = SystemColors.Control;
			defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			defaultCellStyle.ForeColor = SystemColors.ControlText;
			defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
			defaultCellStyle.WrapMode = DataGridViewTriState.True;
			dataGridViewSuppressedAlarms.DefaultCellStyle = defaultCellStyle;
			componentResourceManager.ApplyResources(dataGridViewSuppressedAlarms, "dataGridViewSuppressedAlarms");
			dataGridViewSuppressedAlarms.MultiSelect = false;
			dataGridViewSuppressedAlarms.Name = "dataGridViewSuppressedAlarms";
			dataGridViewSuppressedAlarms.ReadOnly = true;
			dataGridViewSuppressedAlarms.RowHeadersVisible = false;
			dataGridViewSuppressedAlarms.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			dataGridViewSuppressedAlarms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			columnNumber.DataPropertyName = "Number";
			columnNumber.DividerWidth = 1;
			componentResourceManager.ApplyResources(columnNumber, "columnNumber");
			columnNumber.Name = "columnNumber";
			columnNumber.ReadOnly = true;
			columnAddress.DataPropertyName = "Address";
			columnAddress.DividerWidth = 1;
			componentResourceManager.ApplyResources(columnAddress, "columnAddress");
			columnAddress.Name = "columnAddress";
			columnAddress.ReadOnly = true;
			HexValue.DataPropertyName = "HexValue";
			hexValueCellStyle.BackColor = Color.Khaki;
			HexValue.DefaultCellStyle = hexValueCellStyle;
			HexValue.DividerWidth = 1;
			componentResourceManager.ApplyResources(HexValue, "HexValue");
			HexValue.Name = "HexValue";
			HexValue.ReadOnly = true;
			columnFaultMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			columnFaultMessage.DataPropertyName = "FaultMessage";
			columnFaultMessage.DividerWidth = 1;
			componentResourceManager.ApplyResources(columnFaultMessage, "columnFaultMessage");
			columnFaultMessage.Name = "columnFaultMessage";
			columnFaultMessage.ReadOnly = true;
			bindingSourceSuppressedAlarmsDataGridView.DataSource = typeof(SuppressedAlarm);
			dataGridViewTextBoxColumn1.DividerWidth = 1;
			componentResourceManager.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			dataGridViewTextBoxColumn1.ReadOnly = true;
			dataGridViewTextBoxColumn2.DividerWidth = 1;
			componentResourceManager.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			dataGridViewTextBoxColumn2.ReadOnly = true;
			dataGridViewTextBoxColumn3.DividerWidth = 1;
			componentResourceManager.ApplyResources(dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			dataGridViewTextBoxColumn3.ReadOnly = true;
			dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewTextBoxColumn4.DividerWidth = 1;
			componentResourceManager.ApplyResources(dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			dataGridViewTextBoxColumn4.ReadOnly = true;
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(radioButtonSuppressSelectedAlarms);
			Controls.Add(radioButtonSuppressAllAlarms);
			Controls.Add(labelHeading);
			Controls.Add(panelSuppressSelectedAlarms);
			Name = "AlarmSuppressionControl";
			panelSuppressSelectedAlarms.ResumeLayout(false);
			((ISupportInitialize)dataGridViewSuppressedAlarms).EndInit();
			((ISupportInitialize)bindingSourceSuppressedAlarmsDataGridView).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
