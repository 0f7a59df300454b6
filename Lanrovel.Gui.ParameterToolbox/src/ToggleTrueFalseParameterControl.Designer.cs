using System;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Engineering;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.HelpManager.ParameterHints;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Common.Widgets;
using Lanrovel.Gui.ParameterToolbox.Properties;
using Lanrovel.Services.HelpManager.Utilities;

namespace Lanrovel.Gui.ParameterToolbox
{
    partial class ToggleTrueFalseParameterControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvertBitControl));
            this.buttonInvert = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // buttonInvert
            // 
            resources.ApplyResources(this.buttonInvert, "buttonInvert");
            this.buttonInvert.FlatAppearance.BorderSize = 0;
            this.buttonInvert.Name = "buttonInvert";
            this.buttonInvert.UseVisualStyleBackColor = true;
            this.buttonInvert.Click += new System.EventHandler(this.buttonInvert_Click);
            this.buttonInvert.MouseEnter += new System.EventHandler(this.buttonInvert_MouseEnter);
            // 
            // InvertBitControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.buttonInvert);
            this.Name = "InvertBitControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.InvertBitControl_Load);
            this.MouseEnter += new System.EventHandler(this.InvertBitControl_MouseEnter);
            this.ResumeLayout(false);
        }

        #endregion

        private Button buttonInvert;
        private ToolTip toolTip;
    }
}
