using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.Datalogger.Core.Controls
{
	public partial class CursorControl
	{
		/// <remarks>Erforderlich für den Windows Form-Designer.</remarks>
		private IContainer components;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(CursorControl));
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.cmbCursorChannel = new System.Windows.Forms.ComboBox();
			this.txtCursorDeltaYValue = new System.Windows.Forms.TextBox();
			this.txtCursorDeltaXValue = new System.Windows.Forms.TextBox();
			this.txtCursorValueX = new System.Windows.Forms.TextBox();
			this.txtCursorValueY = new System.Windows.Forms.TextBox();
			this.lblCursorValueX = new System.Windows.Forms.Label();
			this.lblCursorValueY = new System.Windows.Forms.Label();
			this.lblDeltaYValue = new System.Windows.Forms.Label();
			this.lblDeltaXValue = new System.Windows.Forms.Label();
			this.lblUnitY = new System.Windows.Forms.Label();
			this.lblUnitDeltaY = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//Label3
			//
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.Name = "Label3";
			//
			//Label2
			//
			resources.ApplyResources(this.Label2, "Label2");
			this.Label2.Name = "Label2";
			//
			//Label1
			//
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Name = "Label1";
			//
			//cmbCursorChannel
			//
			resources.ApplyResources(this.cmbCursorChannel, "cmbCursorChannel");
			this.cmbCursorChannel.BackColor = System.Drawing.SystemColors.Window;
			this.cmbCursorChannel.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbCursorChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCursorChannel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbCursorChannel.Name = "cmbCursorChannel";
			this.cmbCursorChannel.SelectedIndexChanged += new System.EventHandler(cmbCursorChannel_SelectedIndexChanged);
			//
			//txtCursorDeltaYValue
			//
			this.txtCursorDeltaYValue.AcceptsReturn = true;
			resources.ApplyResources(this.txtCursorDeltaYValue, "txtCursorDeltaYValue");
			this.txtCursorDeltaYValue.BackColor = System.Drawing.SystemColors.Control;
			this.txtCursorDeltaYValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCursorDeltaYValue.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtCursorDeltaYValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtCursorDeltaYValue.Name = "txtCursorDeltaYValue";
			this.txtCursorDeltaYValue.ReadOnly = true;
			//
			//txtCursorDeltaXValue
			//
			this.txtCursorDeltaXValue.AcceptsReturn = true;
			resources.ApplyResources(this.txtCursorDeltaXValue, "txtCursorDeltaXValue");
			this.txtCursorDeltaXValue.BackColor = System.Drawing.SystemColors.Control;
			this.txtCursorDeltaXValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCursorDeltaXValue.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtCursorDeltaXValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtCursorDeltaXValue.Name = "txtCursorDeltaXValue";
			this.txtCursorDeltaXValue.ReadOnly = true;
			//
			//txtCursorValueX
			//
			this.txtCursorValueX.AcceptsReturn = true;
			resources.ApplyResources(this.txtCursorValueX, "txtCursorValueX");
			this.txtCursorValueX.BackColor = System.Drawing.SystemColors.Control;
			this.txtCursorValueX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCursorValueX.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtCursorValueX.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtCursorValueX.Name = "txtCursorValueX";
			this.txtCursorValueX.ReadOnly = true;
			//
			//txtCursorValueY
			//
			this.txtCursorValueY.AcceptsReturn = true;
			resources.ApplyResources(this.txtCursorValueY, "txtCursorValueY");
			this.txtCursorValueY.BackColor = System.Drawing.SystemColors.Control;
			this.txtCursorValueY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCursorValueY.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtCursorValueY.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtCursorValueY.Name = "txtCursorValueY";
			this.txtCursorValueY.ReadOnly = true;
			//
			//lblCursorValueX
			//
			this.lblCursorValueX.BackColor = System.Drawing.SystemColors.Control;
			this.lblCursorValueX.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblCursorValueX.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblCursorValueX, "lblCursorValueX");
			this.lblCursorValueX.Name = "lblCursorValueX";
			//
			//lblCursorValueY
			//
			this.lblCursorValueY.BackColor = System.Drawing.SystemColors.Control;
			this.lblCursorValueY.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblCursorValueY.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblCursorValueY, "lblCursorValueY");
			this.lblCursorValueY.Name = "lblCursorValueY";
			this.lblCursorValueY.Click += new System.EventHandler(this.lblCursorValueY_Click);
			//
			//lblDeltaYValue
			//
			this.lblDeltaYValue.BackColor = System.Drawing.SystemColors.Control;
			this.lblDeltaYValue.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblDeltaYValue.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblDeltaYValue, "lblDeltaYValue");
			this.lblDeltaYValue.Name = "lblDeltaYValue";
			this.lblDeltaYValue.Click += new System.EventHandler(this.lblDeltaYValue_Click);
			//
			//lblDeltaXValue
			//
			this.lblDeltaXValue.BackColor = System.Drawing.SystemColors.Control;
			this.lblDeltaXValue.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblDeltaXValue.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblDeltaXValue, "lblDeltaXValue");
			this.lblDeltaXValue.Name = "lblDeltaXValue";
			//
			//lblUnitY
			//
			resources.ApplyResources(this.lblUnitY, "lblUnitY");
			this.lblUnitY.Name = "lblUnitY";
			//
			//lblUnitDeltaY
			//
			resources.ApplyResources(this.lblUnitDeltaY, "lblUnitDeltaY");
			this.lblUnitDeltaY.Name = "lblUnitDeltaY";
			//
			//CursorControl
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.lblUnitDeltaY);
			this.Controls.Add(this.lblUnitY);
			this.Controls.Add(this.lblCursorValueX);
			this.Controls.Add(this.lblCursorValueY);
			this.Controls.Add(this.lblDeltaYValue);
			this.Controls.Add(this.lblDeltaXValue);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.cmbCursorChannel);
			this.Controls.Add(this.txtCursorDeltaYValue);
			this.Controls.Add(this.txtCursorDeltaXValue);
			this.Controls.Add(this.txtCursorValueX);
			this.Controls.Add(this.txtCursorValueY);
			this.Name = "CursorControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal Label Label3;
		internal Label Label2;
		internal Label Label1;
		internal ComboBox cmbCursorChannel;
		internal TextBox txtCursorDeltaYValue;
		internal TextBox txtCursorDeltaXValue;
		internal TextBox txtCursorValueX;
		internal TextBox txtCursorValueY;
		internal Label lblCursorValueX;
		internal Label lblCursorValueY;
		internal Label lblDeltaYValue;
		internal Label lblDeltaXValue;
		internal Label lblUnitY;
		internal Label lblUnitDeltaY;
	}
}
