using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.ElectronicGearbox
{
	/// <summary>
	/// Clutching.
	/// </summary>
	public class Clutching : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
	{
		/// <summary>
		/// parameterValue0x5041Sub20
		/// </summary>
		private double parameterValue0x5041Sub20;

		/// <summary>
		/// parameterValue0x5041Sub21
		/// </summary>
		private double parameterValue0x5041Sub21;

		/// <summary>
		/// parameterValue0x500ASub31
		/// </summary>
		private double parameterValue0x500ASub31;

		/// <summary>
		/// parameterValue0x500CSub31
		/// </summary>
		private double parameterValue0x500CSub31;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ParameterControl parameterControl0x5041Sub42;
		private ParameterControl parameterControl0x5041Sub40;
		private ParameterControl parameterControl0x5041Sub30;
		private ParameterControl parameterControl0x5041Sub21;
		private ParameterControl parameterControl0x5041Sub41;
		private ParameterControl parameterControl0x5041Sub20;
		private Panel panel0;
		private Label labelStretchFactor0x5041;
		private TextBox textBoxStretchFactorUnitCoupling;
		private Panel panel1;
		private Label labelStretchFactor0x500A;
		private TextBox textBoxStretchFactorOverCycleLength;
		private ParameterControl parameterControl0x500ASub31;
		private ParameterControl parameterControl0x500CSub31;
		private Label labelMaster;
		private Label labelSlave;
		private ParameterValueComponent parameterValueComponent0x5041Sub30;
		private ParameterValueComponent parameterValueComponent0x5041Sub20;
		private ParameterValueComponent parameterValueComponent0x5041Sub21;
		private ParameterValueComponent parameterValueComponent0x500ASub31;
		private ParameterValueComponent parameterValueComponent0x500CSub31;

		/// <summary>
		/// Initializes a new instance of the <see cref="Clutching"/> class.
		/// </summary>
		public Clutching()
		{
			InitializeComponent();

			// Panel layout x/y are the same
			this.panel1.Location = this.panel0.Location;

			this.panel0.Visible = false;
			this.panel1.Visible = false;
		}
		/// <summary>
		/// Initializes the specified device.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="description">The description.</param>
		/// <param name="container">The container.</param>
		public override void Initialize(Model.Device.IDevice device, Gui.ParameterDialogs.IParameterDialogDescription description, Gui.ParameterDialogs.IParameterDialogContainer container)
		{
			base.Initialize(device, description, container);

			// Link functionality
			parameterControl0x500ASub31.Tag = "PdIdKinematics";
			parameterControl0x500CSub31.Tag = "PdIdKinematics";
		}

		/// <summary>
		/// Handles the LinkClicked event of the parameterControl control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void parameterControl_LinkClicked(object sender, EventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			ParameterControl parameterControl = sender as ParameterControl;
			if (parameterControl == null)
			{
				return;
			}

			if (parameterControl.Tag == null)
			{
				return;
			}

			// Navigate
			this.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
		}

		/// <summary>
		/// Handles the ParameterResultNotified event of the parameterValueComponent0x5041Sub30 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
		private void parameterValueComponent0x5041Sub30_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if ((e == null) || (e.ParameterResult == null))
			{
				return;
			}

			if (e.ParameterResult.HasError)
			{
				this.textBoxStretchFactorUnitCoupling.BackColor = Colors.ReadError;
				this.textBoxStretchFactorUnitCoupling.Text = string.Empty;
				this.textBoxStretchFactorOverCycleLength.BackColor = Colors.ReadError;
				this.textBoxStretchFactorOverCycleLength.Text = string.Empty;
			}
			else if (e.ParameterResult.DataSource == ParameterValueDataSource.DeviceReadOnlyValue)
			{
				this.textBoxStretchFactorUnitCoupling.BackColor = Colors.DeviceReadOnlyValue;
				this.textBoxStretchFactorOverCycleLength.BackColor = Colors.DeviceReadOnlyValue;
			}
			else
			{
				this.textBoxStretchFactorUnitCoupling.BackColor = SystemColors.Control;
				this.textBoxStretchFactorUnitCoupling.Text = string.Empty;
				this.textBoxStretchFactorOverCycleLength.BackColor = SystemColors.Control;
				this.textBoxStretchFactorOverCycleLength.Text = string.Empty;
			}

			// First check, if parameter is valid
			if (((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null)))
			{
				return;
			}

			// Check if there was an error reading this parameter
			if (e.ParameterResult.HasError)
			{
				return;
			}

			// Check if this parameter value is verified
			if (!e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			// Now convert the value into the concrete datatype
			switch (Convert.ToInt32(e.ParameterResult.ParameterValue.Value))
			{
				case 0:
					this.panel0.Visible = true;
					this.panel1.Visible = false;
					this.CalculationUnitCoupling();
					break;
				case 1:
					this.panel0.Visible = false;
					this.panel1.Visible = true;
					this.CalculationOverCycleLength();
					break;
				default:
					this.panel0.Visible = false;
					this.panel1.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Handles the ParameterResultNotified event of the parameterValueComponent0x5041Sub20 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
		private void parameterValueComponent0x5041Sub20_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// First check, if parameter is valid
			if (((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null)))
			{
				return;
			}

			// Check if there was an error reading this parameter
			if (e.ParameterResult.HasError)
			{
				return;
			}

			// Check if this parameter value is verified
			if (!e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			// Now convert the value into the concrete datatype
			this.parameterValue0x5041Sub20 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

			// Calculate
			this.CalculationUnitCoupling();
		}

		/// <summary>
		/// Handles the ParameterResultNotified event of the parameterValueComponent0x5041Sub21 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
		private void parameterValueComponent0x5041Sub21_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// First check, if parameter is valid
			if (((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null)))
			{
				return;
			}

			// Check if there was an error reading this parameter
			if (e.ParameterResult.HasError)
			{
				return;
			}

			// Check if this parameter value is verified
			if (!e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			// Now convert the value into the concrete datatype
			this.parameterValue0x5041Sub21 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

			// Calculate
			this.CalculationUnitCoupling();
		}

		/// <summary>
		/// Handles the ParameterResultNotified event of the parameterValueComponent0x500ASub31 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
		private void parameterValueComponent0x500ASub31_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// First check, if parameter is valid
			if (((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null)))
			{
				return;
			}

			// Check if there was an error reading this parameter
			if (e.ParameterResult.HasError)
			{
				return;
			}

			// Check if this parameter value is verified
			if (!e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			// Now convert the value into the concrete datatype
			this.parameterValue0x500ASub31 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

			// Calculate
			this.CalculationOverCycleLength();
		}

		/// <summary>
		/// Handles the ParameterResultNotified event of the parameterValueComponent0x500CSub31 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
		private void parameterValueComponent0x5100Sub31_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// First check, if parameter is valid
			if (((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null)))
			{
				return;
			}

			// Check if there was an error reading this parameter
			if (e.ParameterResult.HasError)
			{
				return;
			}

			// Check if this parameter value is verified
			if (!e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			// Now convert the value into the concrete datatype
			this.parameterValue0x500CSub31 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

			// Calculate
			this.CalculationOverCycleLength();
		}

		/// <summary>
		/// Calculations unit coupling.
		/// </summary>
		private void CalculationUnitCoupling()
		{
			// Calculation
			double result = 0;
			if (this.parameterValue0x5041Sub21 != 0)
			{
				result = this.parameterValue0x5041Sub20 / this.parameterValue0x5041Sub21;
			}

			// Rounding and set value to textBox
			this.textBoxStretchFactorUnitCoupling.Text = Math.Round(result, 2).ToString(System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		/// <summary>
		/// Calculations over cycle length.
		/// </summary>
		private void CalculationOverCycleLength()
		{
			// Calculation
			double result = 0;
			if (this.parameterValue0x500CSub31 != 0)
			{
				result = this.parameterValue0x500ASub31 / this.parameterValue0x500CSub31;
			}

			// Rounding and set value to textBox
			this.textBoxStretchFactorOverCycleLength.Text = Math.Round(result, 2).ToString(System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing 
				&& (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Clutching));
			this.parameterControl0x5041Sub42 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x5041Sub40 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x5041Sub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x5041Sub21 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x5041Sub41 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x5041Sub20 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panel0 = new System.Windows.Forms.Panel();
			this.labelStretchFactor0x5041 = new System.Windows.Forms.Label();
			this.textBoxStretchFactorUnitCoupling = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
            this.labelMaster = new System.Windows.Forms.Label();
            this.labelSlave = new System.Windows.Forms.Label();
			this.labelStretchFactor0x500A = new System.Windows.Forms.Label();
			this.textBoxStretchFactorOverCycleLength = new System.Windows.Forms.TextBox();
			this.parameterControl0x500ASub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x500CSub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterValueComponent0x5041Sub30 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x5041Sub20 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x5041Sub21 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x500ASub31 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x500CSub31 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.panel0.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// parameterControl0x5041Sub42
			// 
			resources.ApplyResources(this.parameterControl0x5041Sub42, "parameterControl0x5041Sub42");
			this.parameterControl0x5041Sub42.Name = "parameterControl0x5041Sub42";
			this.parameterControl0x5041Sub42.ParameterId = "I5041:42";
			this.parameterControl0x5041Sub42.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x5041Sub40
			// 
			resources.ApplyResources(this.parameterControl0x5041Sub40, "parameterControl0x5041Sub40");
			this.parameterControl0x5041Sub40.Name = "parameterControl0x5041Sub40";
			this.parameterControl0x5041Sub40.ParameterId = "I5041:40";
			this.parameterControl0x5041Sub40.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x5041Sub30
			// 
			this.parameterControl0x5041Sub30.LanrovelLayout = LanrovelLayout.L2007;
			resources.ApplyResources(this.parameterControl0x5041Sub30, "parameterControl0x5041Sub30");
			this.parameterControl0x5041Sub30.Name = "parameterControl0x5041Sub30";
			this.parameterControl0x5041Sub30.ParameterId = "I5041:30";
			this.parameterControl0x5041Sub30.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x5041Sub21
			// 
			resources.ApplyResources(this.parameterControl0x5041Sub21, "parameterControl0x5041Sub21");
			this.parameterControl0x5041Sub21.Name = "parameterControl0x5041Sub21";
			this.parameterControl0x5041Sub21.ParameterId = "I5041:21";
			this.parameterControl0x5041Sub21.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x5041Sub41
			// 
			resources.ApplyResources(this.parameterControl0x5041Sub41, "parameterControl0x5041Sub41");
			this.parameterControl0x5041Sub41.Name = "parameterControl0x5041Sub41";
			this.parameterControl0x5041Sub41.ParameterId = "I5041:41";
			this.parameterControl0x5041Sub41.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x5041Sub20
			// 
			resources.ApplyResources(this.parameterControl0x5041Sub20, "parameterControl0x5041Sub20");
			this.parameterControl0x5041Sub20.Name = "parameterControl0x5041Sub20";
			this.parameterControl0x5041Sub20.ParameterId = "I5041:20";
			this.parameterControl0x5041Sub20.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// panel0
			// 
			this.panel0.Controls.Add(this.labelStretchFactor0x5041);
			this.panel0.Controls.Add(this.textBoxStretchFactorUnitCoupling);
			this.panel0.Controls.Add(this.parameterControl0x5041Sub20);
			this.panel0.Controls.Add(this.parameterControl0x5041Sub21);
			resources.ApplyResources(this.panel0, "panel0");
			this.panel0.Name = "panel0";
			// 
			// labelStretchFactor0x5041
			// 
			resources.ApplyResources(this.labelStretchFactor0x5041, "labelStretchFactor0x5041");
			this.labelStretchFactor0x5041.Name = "labelStretchFactor0x5041";
			// 
			// textBoxStretchFactorUnitCoupling
			// 
			resources.ApplyResources(this.textBoxStretchFactorUnitCoupling, "textBoxStretchFactorUnitCoupling");
			this.textBoxStretchFactorUnitCoupling.Name = "textBoxStretchFactorUnitCoupling";
			this.textBoxStretchFactorUnitCoupling.ReadOnly = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelMaster);
			this.panel1.Controls.Add(this.labelSlave);
			this.panel1.Controls.Add(this.labelStretchFactor0x500A);
			this.panel1.Controls.Add(this.textBoxStretchFactorOverCycleLength);
			this.panel1.Controls.Add(this.parameterControl0x500ASub31);
			this.panel1.Controls.Add(this.parameterControl0x500CSub31);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// labelMaster
			// 
			resources.ApplyResources(this.labelMaster, "labelMaster");
			this.labelMaster.Name = "labelMaster";
			// 
			// labelSlave
			// 
			resources.ApplyResources(this.labelSlave, "labelSlave");
			this.labelSlave.Name = "labelSlave";
			// 
			// labelStretchFactor0x500A
			// 
			resources.ApplyResources(this.labelStretchFactor0x500A, "labelStretchFactor0x500A");
			this.labelStretchFactor0x500A.Name = "labelStretchFactor0x500A";
			// 
			// textBoxStretchFactorOverCycleLength
			// 
			resources.ApplyResources(this.textBoxStretchFactorOverCycleLength, "textBoxStretchFactorOverCycleLength");
			this.textBoxStretchFactorOverCycleLength.Name = "textBoxStretchFactorOverCycleLength";
			this.textBoxStretchFactorOverCycleLength.ReadOnly = true;
			// 
			// parameterControl0x500ASub31
			// 
			this.parameterControl0x500ASub31.AllowEdit = false;
			this.parameterControl0x500ASub31.LinkEnabled = true;
			resources.ApplyResources(this.parameterControl0x500ASub31, "parameterControl0x500ASub31");
			this.parameterControl0x500ASub31.Name = "parameterControl0x500ASub31";
			this.parameterControl0x500ASub31.ParameterId = "I500A:031";
			this.parameterControl0x500ASub31.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x500ASub31.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
			// 
			// parameterControl0x500CSub31
			// 
			this.parameterControl0x500CSub31.AllowEdit = false;
			this.parameterControl0x500CSub31.LinkEnabled = true;
			resources.ApplyResources(this.parameterControl0x500CSub31, "parameterControl0x500CSub31");
			this.parameterControl0x500CSub31.Name = "parameterControl0x500CSub31";
			this.parameterControl0x500CSub31.ParameterId = "I500C:31";
			this.parameterControl0x500CSub31.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x500CSub31.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
			// 
			// parameterValueComponent0x5041Sub30
			// 
			this.parameterValueComponent0x5041Sub30.ParameterId = "I5041:30";
			this.parameterValueComponent0x5041Sub30.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x5041Sub30.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub30_ParameterResultNotified);
			// 
			// parameterValueComponent0x5041Sub20
			// 
			this.parameterValueComponent0x5041Sub20.ParameterId = "I5041:20";
			this.parameterValueComponent0x5041Sub20.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x5041Sub20.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub20_ParameterResultNotified);
			// 
			// parameterValueComponent0x5041Sub21
			// 
			this.parameterValueComponent0x5041Sub21.ParameterId = "I5041:21";
			this.parameterValueComponent0x5041Sub21.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x5041Sub21.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub21_ParameterResultNotified);
			// 
			// parameterValueComponent0x500ASub31
			// 
			this.parameterValueComponent0x500ASub31.ParameterId = "I500A:31";
			this.parameterValueComponent0x500ASub31.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x500ASub31.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub31_ParameterResultNotified);
			// 
			// parameterValueComponent0x500CSub31
			// 
			this.parameterValueComponent0x500CSub31.ParameterId = "I500C:31";
			this.parameterValueComponent0x500CSub31.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x500CSub31.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5100Sub31_ParameterResultNotified);
			// 
			// Clutching
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel0);
			this.Controls.Add(this.parameterControl0x5041Sub42);
			this.Controls.Add(this.parameterControl0x5041Sub40);
			this.Controls.Add(this.parameterControl0x5041Sub41);
			this.Controls.Add(this.parameterControl0x5041Sub30);
			this.Name = "Clutching";
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub30, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub41, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub40, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub42, 0);
            this.Controls.SetChildIndex(this.panel0, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel0.ResumeLayout(false);
            this.panel0.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
