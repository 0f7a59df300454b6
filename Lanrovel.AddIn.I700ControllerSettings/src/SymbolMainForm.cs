using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.SignalflowToolbox;

namespace Lanrovel.AddIn.I700ControllerSettings
{
    /// <summary>
    ///  Dialog that hosts the detail control of a symbol
    ///</summary>
    public class SymbolMainForm : Form
    {
       Form applicationForm;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel contentPanel;

        /// <summary>
        ///  Initializes a new instance of the <see cref="SymbolMainForm"/> class.
        ///</summary>
        public SymbolMainForm()
        {
            InitializeComponent();
        }

        ///<summary>
        ///  Initializes the object.
        ///</summary>
        public void Initialize( SymbolControl symbolCtrl, Control contentCtrl)
        {
            if (symbolCtrl != null)
            {
              
                if (contentCtrl as II700Control != null)
                {
                    this.Text = ( contentCtrl as II700Control ).ControlName;
                }
                else
                {
                    this.Text = symbolCtrl.SymbolName;
                }

               // AdaptSize returns early without this form, so it must be set before AdaptSize
               // runs below.
               this.applicationForm = symbolCtrl.ParentForm; 
            }
            if (contentCtrl != null)
            {
                //set the controls dialog size
                AdaptSize(contentCtrl);

                // The content control must sit at index 0 of contentPanel; VisibleChanged reads it
                // from there.
                contentPanel.Controls.Add(contentCtrl);
                contentCtrl.Left = 0;
                contentCtrl.Top = 0;
            }


            FormLayout.InitializeCloseDialog(this);

            this.FormBorderStyle = FormBorderStyle.Sizable;

        }

        /// <summary>
        /// Adapts the size to the control.
        /// </summary>
        /// <param name="control">The control.</param>
        private void AdaptSize(Control control)
        {
            // Without an application form the dialog keeps its designer size.
            if(applicationForm == null)
                return;

            //calc size of border form-panel
            var borderHeight = this.Width - this.contentPanel.Width;
            var borderWidth = this.Height - this.contentPanel.Height;

            //set size to 97 of application form
            var maxWidth = Convert .ToInt16(Math.Abs(Screen.FromControl(applicationForm).WorkingArea.Width * 0.97));
            var maxHeight = Convert.ToInt16(Math.Abs(Screen.FromControl(applicationForm).WorkingArea.Height * 0.97));

            //set width or height if control is longer than max
            //set scroll bar if control size is larger than max

            int addHeight;
            int addWidth;

            // Content wider than the limit is clipped to the limit and 20 px are reserved for a
            // scroll bar. Otherwise the panel takes the control's own width.
            if ((control.Width + borderHeight) > maxWidth)
            {
                this.contentPanel.Width = maxWidth - borderHeight;
                addWidth = 20;
            }
            else
            {
                this.contentPanel.Width = control.Width;
                addWidth = 0;
            }
            if ((control.Height + borderWidth) > maxHeight)
            {
                this.contentPanel.Height = maxHeight - borderWidth;
                addHeight = 20;
            }
            else
            {
                contentPanel.Height = control.Height;
                addHeight = 0;
            }

            //add scrollbar width and height
            this.contentPanel.Width += addHeight;
            this.contentPanel.Height += addWidth;

            this.Height = contentPanel.Height + borderWidth + addWidth;
            this.Width = contentPanel.Width + borderHeight + addHeight;

            // Equal minimum and maximum sizes stop the user from resizing the dialog.
            this.MinimumSize = new System.Drawing.Size(this.Width, this.Height);
            this.MaximumSize = new System.Drawing.Size(this.Width, this.Height);

        }

        ///<summary>
        ///  Starts or stops the online communication with the device depending on the visibility.
        ///</summary>
        void SymbolMainFormVisibleChanged(object sender, EventArgs e)
        {
            // The content control reads live values only while the dialog is visible.
            if (this.contentPanel.Controls.Count == 0)
                return;
            if (this.Visible)
            {
                var i700Ctrl = this.contentPanel.Controls[0] as II700Control;
                if (i700Ctrl != null)
                {
                    i700Ctrl.StartOnlineCommunication();
                }
            }
            else
            {
                var i700Ctrl = this.contentPanel.Controls[0] as II700Control;
                if (i700Ctrl != null)
                {
                    i700Ctrl.StopOnlineCommunication();
                }
            }
        }



        /// <summary>
        ///  Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // Runs backwards because RemoveAt shifts later indexes. Each control stops reading
            // before it is removed and disposed.
            for (int i = contentPanel.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = contentPanel.Controls[i];
                var item = ctrl as II700Control;

                if (item != null)
                {
                    item.StopOnlineCommunication();
                }
                contentPanel.Controls.RemoveAt(i);
                ctrl.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolMainForm));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Name = "contentPanel";
            // 
            // SymbolMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.contentPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymbolMainForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.VisibleChanged += new System.EventHandler(this.SymbolMainFormVisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
