namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Protection
{
	partial class Pin1And2DefinitionForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pin1And2DefinitionForm));
			this.labelTextPin1 = new System.Windows.Forms.Label();
			this.labelPin1 = new System.Windows.Forms.Label();
			this.labelPin1Repeat = new System.Windows.Forms.Label();
			this.textBoxPin1 = new System.Windows.Forms.TextBox();
			this.textBoxPin1Repeat = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelHintPin1 = new System.Windows.Forms.Label();
			this.labelHintPin1Repeat = new System.Windows.Forms.Label();
			this.labelHintPin2Repeat = new System.Windows.Forms.Label();
			this.labelHintPin2 = new System.Windows.Forms.Label();
			this.textBoxPin2Repeat = new System.Windows.Forms.TextBox();
			this.textBoxPin2 = new System.Windows.Forms.TextBox();
			this.labelPin2Repeat = new System.Windows.Forms.Label();
			this.labelPin2 = new System.Windows.Forms.Label();
			this.labelTextPin2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelTextPin1
			// 
			this.labelTextPin1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelTextPin1, "labelTextPin1");
			this.labelTextPin1.Name = "labelTextPin1";
			// 
			// labelPin1
			// 
			resources.ApplyResources(this.labelPin1, "labelPin1");
			this.labelPin1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPin1.Name = "labelPin1";
			// 
			// labelPin1Repeat
			// 
			resources.ApplyResources(this.labelPin1Repeat, "labelPin1Repeat");
			this.labelPin1Repeat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPin1Repeat.Name = "labelPin1Repeat";
			// 
			// textBoxPin1
			// 
			resources.ApplyResources(this.textBoxPin1, "textBoxPin1");
			this.textBoxPin1.Name = "textBoxPin1";
			this.textBoxPin1.Tag = "Pin1";
			this.textBoxPin1.UseSystemPasswordChar = true;
			this.textBoxPin1.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxPin1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// textBoxPin1Repeat
			// 
			resources.ApplyResources(this.textBoxPin1Repeat, "textBoxPin1Repeat");
			this.textBoxPin1Repeat.Name = "textBoxPin1Repeat";
			this.textBoxPin1Repeat.Tag = "Pin1Repeat";
			this.textBoxPin1Repeat.UseSystemPasswordChar = true;
			this.textBoxPin1Repeat.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxPin1Repeat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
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
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelHintPin1
			// 
			resources.ApplyResources(this.labelHintPin1, "labelHintPin1");
			this.labelHintPin1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelHintPin1.ForeColor = System.Drawing.Color.Red;
			this.labelHintPin1.Name = "labelHintPin1";
			this.labelHintPin1.Tag = "";
			// 
			// labelHintPin1Repeat
			// 
			resources.ApplyResources(this.labelHintPin1Repeat, "labelHintPin1Repeat");
			this.labelHintPin1Repeat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelHintPin1Repeat.ForeColor = System.Drawing.Color.Red;
			this.labelHintPin1Repeat.Name = "labelHintPin1Repeat";
			this.labelHintPin1Repeat.Tag = "";
			// 
			// labelHintPin2Repeat
			// 
			resources.ApplyResources(this.labelHintPin2Repeat, "labelHintPin2Repeat");
			this.labelHintPin2Repeat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelHintPin2Repeat.ForeColor = System.Drawing.Color.Red;
			this.labelHintPin2Repeat.Name = "labelHintPin2Repeat";
			this.labelHintPin2Repeat.Tag = "";
			// 
			// labelHintPin2
			// 
			resources.ApplyResources(this.labelHintPin2, "labelHintPin2");
			this.labelHintPin2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelHintPin2.ForeColor = System.Drawing.Color.Red;
			this.labelHintPin2.Name = "labelHintPin2";
			this.labelHintPin2.Tag = "";
			// 
			// textBoxPin2Repeat
			// 
			resources.ApplyResources(this.textBoxPin2Repeat, "textBoxPin2Repeat");
			this.textBoxPin2Repeat.Name = "textBoxPin2Repeat";
			this.textBoxPin2Repeat.Tag = "Pin2Repeat";
			this.textBoxPin2Repeat.UseSystemPasswordChar = true;
			this.textBoxPin2Repeat.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxPin2Repeat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// textBoxPin2
			// 
			resources.ApplyResources(this.textBoxPin2, "textBoxPin2");
			this.textBoxPin2.Name = "textBoxPin2";
			this.textBoxPin2.Tag = "Pin2";
			this.textBoxPin2.UseSystemPasswordChar = true;
			this.textBoxPin2.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBoxPin2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// labelPin2Repeat
			// 
			resources.ApplyResources(this.labelPin2Repeat, "labelPin2Repeat");
			this.labelPin2Repeat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPin2Repeat.Name = "labelPin2Repeat";
			// 
			// labelPin2
			// 
			resources.ApplyResources(this.labelPin2, "labelPin2");
			this.labelPin2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPin2.Name = "labelPin2";
			// 
			// labelTextPin2
			// 
			this.labelTextPin2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelTextPin2, "labelTextPin2");
			this.labelTextPin2.Name = "labelTextPin2";
			// 
			// Pin1And2DefinitionForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.labelHintPin2Repeat);
			this.Controls.Add(this.labelHintPin2);
			this.Controls.Add(this.textBoxPin2Repeat);
			this.Controls.Add(this.textBoxPin2);
			this.Controls.Add(this.labelPin2Repeat);
			this.Controls.Add(this.labelPin2);
			this.Controls.Add(this.labelTextPin2);
			this.Controls.Add(this.labelHintPin1Repeat);
			this.Controls.Add(this.labelHintPin1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBoxPin1Repeat);
			this.Controls.Add(this.textBoxPin1);
			this.Controls.Add(this.labelPin1Repeat);
			this.Controls.Add(this.labelPin1);
			this.Controls.Add(this.labelTextPin1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Pin1And2DefinitionForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelTextPin1;
		private System.Windows.Forms.Label labelPin1;
		private System.Windows.Forms.Label labelPin1Repeat;
		private System.Windows.Forms.TextBox textBoxPin1;
		private System.Windows.Forms.TextBox textBoxPin1Repeat;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelHintPin1;
		private System.Windows.Forms.Label labelHintPin1Repeat;
		private System.Windows.Forms.Label labelHintPin2Repeat;
		private System.Windows.Forms.Label labelHintPin2;
		private System.Windows.Forms.TextBox textBoxPin2Repeat;
		private System.Windows.Forms.TextBox textBoxPin2;
		private System.Windows.Forms.Label labelPin2Repeat;
		private System.Windows.Forms.Label labelPin2;
		private System.Windows.Forms.Label labelTextPin2;
	}
}
