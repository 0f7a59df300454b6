using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Lanrovel.Gui.EditControls;

namespace Lanrovel.Implementations.SliceIO.Controls.Common
{
    partial class CellEditControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;
        private ValueEditControl valueEditControl;
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.TextBox textBox;

      /// <summary> 
      /// Die verwendeten Ressourcen bereinigen.
      /// </summary>
      /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          this.components.Dispose();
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
          ComponentResourceManager resources = new ComponentResourceManager(typeof(CellEditControl));
          this.valueEditControl = new ValueEditControl();
          this.comboBox = new ComboBox();
          this.textBox = new TextBox();
          this.SuspendLayout();
          // 
          // comboBox
          // 
          this.comboBox.Name = "comboBox";
          this.comboBox.Dock = DockStyle.Fill;
          // 
          // textBox
          // 
          this.textBox.Name = "textBox";
          this.textBox.Dock = DockStyle.Fill;
          // 
          // valueEditControl
          // 
          this.valueEditControl.BorderStyle = BorderStyle.FixedSingle;
          resources.ApplyResources(this.valueEditControl, "valueEditControl");
          this.valueEditControl.Name = "valueEditControl";
          // 
          // CellEditControl
          // 
          this.Controls.Add(this.valueEditControl);
          this.Name = "CellEditControl";
          this.ResumeLayout(false);
      }
        #endregion

    }
}
