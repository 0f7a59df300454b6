// UserControl to view and edit the general options of the device

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Contracts;
    using Contracts.Presenter;
    using Contracts.View;

    /// <summary>
    /// UserControl for settings.
    /// </summary>
    public class ToolSettingsView : UserControl, IToolSettingsView
    {
        private IContainer components;
        private CheckBox AutoUploadCheckBox;
        private CheckBox AutoStartCheckBox;
        private Label label1;
        private RadioButton rbDeltaY;
        private RadioButton rbRMS;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="toolBase">The tool base <see cref="IToolBase"/>.</param>
        public ToolSettingsView(IToolBase toolBase)
        {
            // ToolBase is assigned before the controls are created and does not depend on them.
            ToolBase = toolBase;

            InitializeComponent();
        }

        /// <summary>
        /// Returns the tool base <see cref="IToolBase"/>.
        /// </summary>
        public IToolBase ToolBase { get; }

        /// <summary>
        /// Returns or sets the <see cref="IPresenter"/> of the settings view.
        /// </summary>
        public IPresenter Presenter { get; set; }

        /// <summary>
        /// Returns or sets the read only state of the view.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return !AutoUploadCheckBox.Enabled;
            }
            set
            {
                AutoUploadCheckBox.Enabled = !value;
                AutoStartCheckBox.Enabled = !value;
            }
        }

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        public void RefreshView()
        {
        }

        /// <summary>
        /// Returns or sets the load oscillogram always option.
        /// </summary>
        public bool LoadAlwaysWithoutRequest
        {
            get
            {
                return AutoUploadCheckBox.Checked;
            }
            set
            {
                AutoUploadCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the start recording always after stop option.
        /// </summary>
        /// <value>
        /// The start recording always after stop.
        /// </value>
        public bool StartRecordingAlwaysAfterStop
        {
            get
            {
                return AutoStartCheckBox.Checked;
            }
            set
            {
                AutoStartCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the parent dialog.
        /// </summary>
        /// <value>The parent dialog.</value>
        public IViewContainerPopupDialog ParentDialog { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is reloadable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reloadable; otherwise, <c>false</c>.
        /// </value>
        public bool IsReloadable
        {
            // This view never offers a reload, so Reload is never needed.
            get { return false; }
        }

        /// <summary>
        /// Reloads this instance.
        /// </summary>
        public void Reload()
        {
        }

        /// <summary>
        /// Sets the default focus.
        /// </summary>
        public void SetDefaultFocus()
        {
        }

        /// <summary>
        /// Cleans up the view unmanaged resources.
        /// </summary>
        public void CleanUp()
        {
        }

        /// <summary>
        /// Gets the summarization method.
        /// </summary>
        /// <value>
        /// The summarization method.
        /// </value>
        public int SummarizationMethod
        {
            get
            {
                // Returns the Tag of rbDeltaY when it is checked, otherwise the Tag of rbRMS. With
                // neither button checked, this still returns 2.
                return Convert.ToInt32( rbDeltaY.Checked ? rbDeltaY.Tag : rbRMS.Tag );
            }
            set
            {
                // Only 1 and 2 are recognised; any other value leaves the current selection as it
                // is. The buttons share a container, so checking one unchecks the other.
                switch ( value )
                {
                    case 1:
                        rbDeltaY.Checked = true;
                        break;
                    case 2:
                        rbRMS.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Closes the view.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Gets the width of the popup dialog view.
        /// </summary>
        int IPopupDialogView.Width
        {
            // Implemented explicitly so the popup dialog interface reports the control's current
            // size.
            get { return this.Width; }
        }

        /// <summary>
        /// Gets the height of the popup dialog view.
        /// </summary>
        int IPopupDialogView.Height
        {
            get { return this.Height; }
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && this.components != null )
            {
                this.components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates and arranges the controls of the settings view.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( ToolSettingsView ) );
            this.AutoUploadCheckBox = new CheckBox();
            this.AutoStartCheckBox = new CheckBox();
            this.label1 = new Label();
            this.rbDeltaY = new RadioButton();
            this.rbRMS = new RadioButton();
            this.SuspendLayout();
            // 
            // AutoUploadCheckBox
            // 
            resources.ApplyResources( this.AutoUploadCheckBox, "AutoUploadCheckBox" );
            this.AutoUploadCheckBox.Name = "AutoUploadCheckBox";
            this.AutoUploadCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoStartCheckBox
            // 
            resources.ApplyResources( this.AutoStartCheckBox, "AutoStartCheckBox" );
            this.AutoStartCheckBox.Name = "AutoStartCheckBox";
            this.AutoStartCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // rbDeltaY
            // 
            resources.ApplyResources( this.rbDeltaY, "rbDeltaY" );
            this.rbDeltaY.Checked = true;
            this.rbDeltaY.Name = "rbDeltaY";
            this.rbDeltaY.TabStop = true;
            this.rbDeltaY.Tag = 1;
            this.rbDeltaY.UseVisualStyleBackColor = true;
            // 
            // rbRMS
            // 
            resources.ApplyResources( this.rbRMS, "rbRMS" );
            this.rbRMS.Name = "rbRMS";
            this.rbRMS.Tag = 2;
            this.rbRMS.UseVisualStyleBackColor = true;
            // 
            // ToolSettingsView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add( this.rbRMS );
            this.Controls.Add( this.rbDeltaY );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.AutoStartCheckBox );
            this.Controls.Add( this.AutoUploadCheckBox );
            this.Name = "ToolSettingsView";
            resources.ApplyResources( this, "$this" );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
