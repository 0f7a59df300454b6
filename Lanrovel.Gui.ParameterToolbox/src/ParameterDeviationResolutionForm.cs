/*
 * Shows one parameter's value on the online device, on the linked offline device and, when
 * verified, its default, and lets the user choose one of three ways to resolve the difference. The
 * constructor builds the designer controls, then fills the title and texts, reading the offline
 * value through the IParameterManager service. The Load handler lays out the options from the info
 * label downward and places OK and Cancel from the resulting edges. It then checks the
 * online-to-offline option. The radio buttons' CheckedChanged handlers write SelectedOption, which
 * stays readable after the dialog closes.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
	using System;
	using System.Windows.Forms;
	using Common;
	using Lanrovel.Engineering;
	using Lanrovel.Gui.ParameterToolbox.Properties;
	using Services.Parameter;
	using Model.Parameter;

	/// <summary>
	/// Dialog for transferring parameter values between online and offline devices.
	/// </summary>
	public class ParameterDeviationResolutionForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pbxOfflineToOnline;
		private System.Windows.Forms.PictureBox pbxOnlineToOffline;
		private System.Windows.Forms.PictureBox pbxApplyFactorySetting;
		private System.Windows.Forms.RadioButton rbtnOfflineToOnline;
		private System.Windows.Forms.RadioButton rbtnOnlineToOffline;
		private System.Windows.Forms.RadioButton rbtnApplyFactorySetting;
		private System.Windows.Forms.Label lblOnlineDeviceValue;
		private System.Windows.Forms.Label lblOfflineDeviceValue;
		private System.Windows.Forms.Label lblParameterDefaultValue;
		private System.Windows.Forms.Label lblParameterInfo;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Defines the selected <see cref="ParameterDeviationResolutionOption"/>.
		/// </summary>
		public ParameterDeviationResolutionOption SelectedOption { get; private set; }

		/// <summary>
		/// Creates a <see cref="ParameterDeviationResolutionForm"/>.
		/// </summary>
		/// <param name="onlineParameter">Online <see cref="IParameter"/>.</param>
		/// <param name="onlineParameterValue"><see cref="IParameterValue"/> of the <paramref name="onlineParameter"/>.</param>
		/// <param name="onlineParameterInfo">Formatted info about the <paramref name="onlineParameter"/>.</param>
		/// <param name="offlineParameter">Offline <see cref="IParameter"/>.</param>
		public ParameterDeviationResolutionForm(IParameter onlineParameter, IParameterValue onlineParameterValue, string onlineParameterInfo, IParameter offlineParameter)
		{
			// InitializeComponent runs first because Initialize writes into the labels and radio
			// buttons that it creates.
			this.InitializeComponent();
			this.Initialize(onlineParameter, onlineParameterValue, onlineParameterInfo, offlineParameter);
		}

		/// <summary>
		/// Builds an OK button anchored bottom right that closes the dialog with DialogResult.OK.
		/// </summary>
		private Button CreateOkButton()
		{
			return new Button()
			{
				Anchor = AnchorStyles.Right | AnchorStyles.Bottom,
				DialogResult = DialogResult.OK,
				Name = "buttonOk",
				AutoSize = true,
				Width = 120,
				TabIndex = 100001,
				Text = CommonResources.Ok,
				UseVisualStyleBackColor = true
			};
		}

		/// <summary>
		/// Counterpart of CreateOkButton that closes with DialogResult.Cancel.
		/// </summary>
		private Button CreateCancelButton()
		{
			return new Button()
			{
				Anchor = AnchorStyles.Right | AnchorStyles.Bottom,
				DialogResult = DialogResult.Cancel,
				Name = "buttonCancel",
				AutoSize = true,
				Width = 120,
				TabIndex = 100002,
				Text = CommonResources.Cancel,
				UseVisualStyleBackColor = true
			};
		}

		/// <summary>
		/// Takes the largest right edge of the Cancel button, the info label and the two device
		/// value labels; the default value label is not included.
		/// </summary>
		private int GetRightPosition()
		{
			int pos = this.buttonCancel.Right;

			if (pos < this.lblParameterInfo.Right)
			{
				pos = this.lblParameterInfo.Right;
			}

			if (pos < this.lblOnlineDeviceValue.Right)
			{
				pos = this.lblOnlineDeviceValue.Right;
			}

			if (pos < this.lblOfflineDeviceValue.Right)
			{
				pos = this.lblOfflineDeviceValue.Right;
			}

			return pos;
		}

		/// <summary>
		/// Uses the Cancel button's bottom, or 10 pixels below the factory-setting picture when
		/// that picture reaches lower; the gap is added only in that second case.
		/// </summary>
		private int GetBottomPosition()
		{
			int pos = this.buttonCancel.Bottom;

			if (pos < this.pbxApplyFactorySetting.Bottom)
			{
				pos = this.pbxApplyFactorySetting.Bottom + 10;
			}

			return pos;
		}

		private void InitializeOkCancelDialog()
		{
			// initialize buttons
			this.buttonCancel.Location = new System.Drawing.Point(this.GetRightPosition() - this.buttonCancel.Width - 10, this.GetBottomPosition());
			// OK sits left of Cancel with a 10-pixel gap: for a right edge of 400 and two buttons
			// 75 wide, Cancel starts at 315 and OK starts at 230, ending at 305.
			this.buttonOk.Location = new System.Drawing.Point(this.GetRightPosition() - this.buttonCancel.Width - this.buttonOk.Width - 20, this.buttonCancel.Top);
			this.buttonOk.Height = 23;
			this.buttonCancel.Height = 23;

			// set accept/ cancel
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;

			// FixedDialog without minimize or maximize boxes keeps the user from resizing the
			// laid-out dialog.
			this.SetCommonDialogProperties();
		}

		private void SetCommonDialogProperties()
		{
			this.Icon = Common.Icons.FormIcon;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
		}

		/// <summary>
		/// The offline value is read synchronously from the parameter manager here, not passed in
		/// like the online value.
		/// </summary>
		private void Initialize(IParameter onlineParameter, IParameterValue onlineParameterValue, string onlineParameterInfo, IParameter offlineParameter)
		{
			// init main title
			string paramName = onlineParameter.DisplayName;
			// Only the text after the last colon becomes the title: "Motor: Speed" gives "Speed",
			// and a name without a colon is used whole.
			int unitPos = paramName.LastIndexOf(':');
			this.Text = unitPos == -1 ?
				paramName :
				paramName.Substring(unitPos + 1).TrimStart();

			var parameterManager = SystemManager
				.GetService<IParameterManager>();

			// init value texts
			var onlineDeviceValue = onlineParameterValue
				.GetFormattedValueText(NumberFormat.Decimal) + " " + onlineParameter.Unit;
			var offlineDeviceValue = parameterManager.Read(offlineParameter).ParameterValue
				.GetFormattedValueText(NumberFormat.Decimal) + " " + offlineParameter.Unit;

			// set parameter info
			this.lblParameterInfo.Text = onlineParameterInfo;

			// setting up options' labels
			this.rbtnOfflineToOnline.Text = Resources.WriteValueFromLinkedOfflineDeviceIntoDevice + ":";
			// Labels pair with options by position in the Load handler: the online value sits
			// beside the online-to-offline option, and the offline value beside the
			// offline-to-online option.
			this.lblOnlineDeviceValue.Text = onlineDeviceValue;
			this.rbtnOnlineToOffline.Text = Resources.WriteValueFromDeviceIntoLinkedOfflineDevice + ":";
			this.lblOfflineDeviceValue.Text = offlineDeviceValue;

			// The factory option is enabled only when a default exists and IsVerified is true;
			// otherwise it shows "?" with the unit and cannot be chosen.
			if (onlineParameter.DefaultValue != null && onlineParameter.DefaultValue.IsVerified == true)
			{
				this.lblParameterDefaultValue.Text = onlineParameter.DefaultValue
					.GetFormattedValueText(NumberFormat.Decimal) + " " + onlineParameter.Unit;
				this.rbtnApplyFactorySetting.Enabled = this.lblParameterDefaultValue.Enabled = true;
			}
			else
			{
				this.lblParameterDefaultValue.Text = "? " + onlineParameter.Unit;
				this.rbtnApplyFactorySetting.Enabled = this.lblParameterDefaultValue.Enabled = false;
			}
		}

		/// <summary>
		/// CheckedChanged fires on both checking and unchecking, and this handler and the two below
		/// set their option either way without reading Checked.
		/// </summary>
		private void RbtnOfflineToOnline_CheckedChanged(object sender, EventArgs e)
		{
			this.SelectedOption = ParameterDeviationResolutionOption.WriteFromOfflineToOnline;
		}

		private void RbtnOnlineToOffline_CheckedChanged(object sender, EventArgs e)
		{
			this.SelectedOption = ParameterDeviationResolutionOption.WriteFromOnlineToOffline;
		}

		private void RbtnApplyFactorySetting_CheckedChanged(object sender, EventArgs e)
		{
			this.SelectedOption = ParameterDeviationResolutionOption.ApplyFactorySetting;
		}

		/// <summary>
		/// Layout happens here because each position is computed from the edges of controls placed
		/// before it.
		/// </summary>
		private void ParameterDeviationResolutionForm_Load(object sender, EventArgs e)
		{
			//auto sizing
			this.AutoSize = true;
			// GrowOnly lets the form enlarge to fit the repositioned controls but not shrink below
			// its designed size.
			this.AutoSizeMode = AutoSizeMode.GrowOnly;

			//set options positions
			this.pbxOnlineToOffline.Location = new System.Drawing.Point(this.lblParameterInfo.Left, this.lblParameterInfo.Bottom + 20);
			this.pbxOfflineToOnline.Location = new System.Drawing.Point(this.lblParameterInfo.Left, this.pbxOnlineToOffline.Bottom + 20);
			this.pbxApplyFactorySetting.Location = new System.Drawing.Point(this.lblParameterInfo.Left, this.pbxOfflineToOnline.Bottom + 20);

			this.rbtnOnlineToOffline.Location = new System.Drawing.Point(this.pbxOnlineToOffline.Right + 10, this.pbxOnlineToOffline.Top + 9);
			this.rbtnOfflineToOnline.Location = new System.Drawing.Point(this.pbxOfflineToOnline.Right + 10, this.pbxOfflineToOnline.Top + 9);
			this.rbtnApplyFactorySetting.Location = new System.Drawing.Point(this.pbxApplyFactorySetting.Right + 10, this.pbxApplyFactorySetting.Top + 9);

			this.lblOnlineDeviceValue.Location = new System.Drawing.Point(this.rbtnOnlineToOffline.Right, this.rbtnOnlineToOffline.Top + 2);
			this.lblOfflineDeviceValue.Location = new System.Drawing.Point(this.rbtnOfflineToOnline.Right, this.rbtnOfflineToOnline.Top + 2);
			this.lblParameterDefaultValue.Location = new System.Drawing.Point(this.rbtnApplyFactorySetting.Right, this.rbtnApplyFactorySetting.Top + 2);

			// Must follow the layout above, since the button positions read the label edges and
			// the factory picture's bottom.
			this.InitializeOkCancelDialog();

			//init selected option
			this.rbtnOnlineToOffline.Checked = true;
		}

		/// <summary>
		/// Setting DialogResult before Close is the result that ShowDialog returns.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterDeviationResolutionForm));
			this.pbxOfflineToOnline = new System.Windows.Forms.PictureBox();
			this.pbxOnlineToOffline = new System.Windows.Forms.PictureBox();
			this.pbxApplyFactorySetting = new System.Windows.Forms.PictureBox();
			this.rbtnOfflineToOnline = new System.Windows.Forms.RadioButton();
			this.rbtnOnlineToOffline = new System.Windows.Forms.RadioButton();
			this.rbtnApplyFactorySetting = new System.Windows.Forms.RadioButton();
			this.lblOnlineDeviceValue = new System.Windows.Forms.Label();
			this.lblOfflineDeviceValue = new System.Windows.Forms.Label();
			this.lblParameterDefaultValue = new System.Windows.Forms.Label();
			this.lblParameterInfo = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbxOfflineToOnline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxOnlineToOffline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxApplyFactorySetting)).BeginInit();
			this.SuspendLayout();
			// 
			// pbxOfflineToOnline
			// 
			this.pbxOfflineToOnline.BackColor = System.Drawing.SystemColors.Control;
			this.pbxOfflineToOnline.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.OfflineToOnline;
			resources.ApplyResources(this.pbxOfflineToOnline, "pbxOfflineToOnline");
			this.pbxOfflineToOnline.Name = "pbxOfflineToOnline";
			this.pbxOfflineToOnline.TabStop = false;
			// 
			// pbxOnlineToOffline
			// 
			this.pbxOnlineToOffline.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.OnlineToOffline;
			resources.ApplyResources(this.pbxOnlineToOffline, "pbxOnlineToOffline");
			this.pbxOnlineToOffline.Name = "pbxOnlineToOffline";
			this.pbxOnlineToOffline.TabStop = false;
			// 
			// pbxApplyFactorySetting
			// 
			this.pbxApplyFactorySetting.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.ApplyFactorySetting1;
			resources.ApplyResources(this.pbxApplyFactorySetting, "pbxApplyFactorySetting");
			this.pbxApplyFactorySetting.Name = "pbxApplyFactorySetting";
			this.pbxApplyFactorySetting.TabStop = false;
			// 
			// rbtnOfflineToOnline
			// 
			resources.ApplyResources(this.rbtnOfflineToOnline, "rbtnOfflineToOnline");
			this.rbtnOfflineToOnline.Name = "rbtnOfflineToOnline";
			this.rbtnOfflineToOnline.TabStop = true;
			this.rbtnOfflineToOnline.UseVisualStyleBackColor = true;
			this.rbtnOfflineToOnline.CheckedChanged += new System.EventHandler(this.RbtnOfflineToOnline_CheckedChanged);
			// 
			// rbtnOnlineToOffline
			// 
			resources.ApplyResources(this.rbtnOnlineToOffline, "rbtnOnlineToOffline");
			this.rbtnOnlineToOffline.Name = "rbtnOnlineToOffline";
			this.rbtnOnlineToOffline.TabStop = true;
			this.rbtnOnlineToOffline.UseVisualStyleBackColor = true;
			this.rbtnOnlineToOffline.CheckedChanged += new System.EventHandler(this.RbtnOnlineToOffline_CheckedChanged);
			// 
			// rbtnApplyFactorySetting
			// 
			resources.ApplyResources(this.rbtnApplyFactorySetting, "rbtnApplyFactorySetting");
			this.rbtnApplyFactorySetting.Name = "rbtnApplyFactorySetting";
			this.rbtnApplyFactorySetting.TabStop = true;
			this.rbtnApplyFactorySetting.UseVisualStyleBackColor = true;
			this.rbtnApplyFactorySetting.CheckedChanged += new System.EventHandler(this.RbtnApplyFactorySetting_CheckedChanged);
			// 
			// lblOnlineDeviceValue
			// 
			this.lblOnlineDeviceValue.AutoEllipsis = true;
			resources.ApplyResources(this.lblOnlineDeviceValue, "lblOnlineDeviceValue");
			this.lblOnlineDeviceValue.Name = "lblOnlineDeviceValue";
			// 
			// lblOfflineDeviceValue
			// 
			this.lblOfflineDeviceValue.AutoEllipsis = true;
			resources.ApplyResources(this.lblOfflineDeviceValue, "lblOfflineDeviceValue");
			this.lblOfflineDeviceValue.Name = "lblOfflineDeviceValue";
			// 
			// lblParameterDefaultValue
			// 
			this.lblParameterDefaultValue.AutoEllipsis = true;
			resources.ApplyResources(this.lblParameterDefaultValue, "lblParameterDefaultValue");
			this.lblParameterDefaultValue.Name = "lblParameterDefaultValue";
			// 
			// lblParameterInfo
			// 
			this.lblParameterInfo.AutoEllipsis = true;
			resources.ApplyResources(this.lblParameterInfo, "lblParameterInfo");
			this.lblParameterInfo.Name = "lblParameterInfo";
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// ParameterDeviationResolutionForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.lblParameterInfo);
			this.Controls.Add(this.lblParameterDefaultValue);
			this.Controls.Add(this.lblOfflineDeviceValue);
			this.Controls.Add(this.lblOnlineDeviceValue);
			this.Controls.Add(this.rbtnApplyFactorySetting);
			this.Controls.Add(this.rbtnOnlineToOffline);
			this.Controls.Add(this.rbtnOfflineToOnline);
			this.Controls.Add(this.pbxApplyFactorySetting);
			this.Controls.Add(this.pbxOnlineToOffline);
			this.Controls.Add(this.pbxOfflineToOnline);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParameterDeviationResolutionForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.ParameterDeviationResolutionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbxOfflineToOnline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxOnlineToOffline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxApplyFactorySetting)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Form Designer generated code
	}
}
