/*
 * Builds a technology application diagnosis dialog whose tab pages depend on which parameters the
 * device has. After construction, callers call Initialize, which checks six parameter indices in a
 * fixed order. For each one present, it creates the matching diagnosis control, initializes it
 * with the device, wraps it in a new tab page with a localized title and appends that page. The
 * tabs therefore follow the order of the checks, not the index values. Each added page also resets
 * the form width to that control's width, so the last page added sets the final width.
 */
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.AddIn.DeviceI900.DiagnosticDialogs
{
    /// <summary>
    /// Provides the basic diagnostic dialog.
    /// </summary>
    public class TADiagnosisForm : Form
    {
        /// <summary>
        /// Gets or sets the device to display.
        /// </summary>
        private IDevice Device { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TADiagnosisForm" /> class.
        /// </summary>
        public TADiagnosisForm()
        {
            // The designer builds only an empty tab control; pages are added by Initialize.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        /// <param name="device">The device.</param>
        public void Initialize(IDevice device)
        {
            Device = device;

            // The title comes from the localized strings at runtime rather than from the designer
            // resources.
            this.Text = Strings.TitleTADiagnosisForm;

            // Each check is independent: any combination of the six parameters can be present, and
            // with none present the tab control stays empty and the form keeps its designer size.
            if (Defines.ExistsParameter(Device, new IndexId(0x5030, 200)))
            {
                var dialogControl = new DiagnosticDialogs.TechnologyApplicationDiagnosisControls.TASpeedControl();
                // The control is initialized with the device before it is placed on a page, so it
                // is set up by the time the page is added.
                dialogControl.Initialize(Device);
                TabPage tabPage = new TabPage() { Text = Strings.PdIdTechnologyApplicationSpeedControl };
                tabPage.Controls.Add(dialogControl);
                tabControlTA.TabPages.Add(tabPage);
                // The width follows the control just added while the height stays the same. For
                // example, if only 0x5030:200 and 0x5040:200 exist, the tabs read speed control
                // then electronic gearbox, and the final width is the gearbox control's width.
                Size = new Size(dialogControl.Width, this.Height);
            }

            if (Defines.ExistsParameter(Device, new IndexId(0x5030, 204)))
            {
                var dialogControl = new DiagnosticDialogs.TechnologyApplicationDiagnosisControls.TATablePositioning();
                dialogControl.Initialize(Device);
                TabPage tabPage = new TabPage() { Text = Strings.PdIdTechnologyApplicationTablePositioning };
                tabPage.Controls.Add(dialogControl);
                tabControlTA.TabPages.Add(tabPage);
                Size = new Size(dialogControl.Width, this.Height);
            }

            // 0x5040:200 is checked before 0x5050:220 and 0x5050:200, so the electronic gearbox
            // tab comes before both winder tabs.
            if (Defines.ExistsParameter(Device, new IndexId(0x5040, 200)))
            {
                var dialogControl = new DiagnosticDialogs.TechnologyApplicationDiagnosisControls.TAElectronicGearbox();
                dialogControl.Initialize(Device);
                TabPage tabPage = new TabPage() { Text = Strings.PdIdTechnologyApplicationElectronicGearbox };
                tabPage.Controls.Add(dialogControl);
                tabControlTA.TabPages.Add(tabPage);
                Size = new Size(dialogControl.Width, this.Height);
            }

            // The dancer check at 0x5050:220 comes before the tension check at 0x5050:200, so the
            // dancer tab precedes the tension tab even though its index is higher.
            if (Defines.ExistsParameter(Device, new IndexId(0x5050, 220)))
            {
                var dialogControl = new DiagnosticDialogs.TechnologyApplicationDiagnosisControls.TAWinderDancer();
                dialogControl.Initialize(Device);
                TabPage tabPage = new TabPage() { Text = Strings.PdIdTechnologyApplicationWinderDancer };
                tabPage.Controls.Add(dialogControl);
                tabControlTA.TabPages.Add(tabPage);
                Size = new Size(dialogControl.Width, this.Height);
            }

            if (Defines.ExistsParameter(Device, new IndexId(0x5050, 200)))
            {
                var dialogControl = new DiagnosticDialogs.TechnologyApplicationDiagnosisControls.TAWinderTension();
                dialogControl.Initialize(Device);
                TabPage tabPage = new TabPage() { Text = Strings.PdIdTechnologyApplicationWinderTension };
                tabPage.Controls.Add(dialogControl);
                tabControlTA.TabPages.Add(tabPage);
                Size = new Size(dialogControl.Width, this.Height);
            }

            // The last check; if 0x5040:206 exists, its control's width is the one the form ends
            // with.
            if (Defines.ExistsParameter(Device, new IndexId(0x5040, 206)))
            {
                var dialogControl = new DiagnosticDialogs.TechnologyApplicationDiagnosisControls.TASyncAndCorrection();
                dialogControl.Initialize(Device);
                TabPage tabPage = new TabPage() { Text = Strings.PdIdTechnologyApplicationSyncAndCorrection };
                tabPage.Controls.Add(dialogControl);
                tabControlTA.TabPages.Add(tabPage);
                Size = new Size(dialogControl.Width, this.Height);
            }
        }

        #region private member variables

        /// <summary>
        /// Generated, required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The tab control holding the technology application pages.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlTA;

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls added at runtime are
            // released through the form's own control collection when base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TADiagnosisForm));
            this.tabControlTA = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabControlTA
            // 
            resources.ApplyResources(this.tabControlTA, "tabControlTA");
            this.tabControlTA.Name = "tabControlTA";
            this.tabControlTA.SelectedIndex = 0;
            // 
            // TADiagnosisForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlTA);
            this.Name = "TADiagnosisForm";
            this.ResumeLayout(false);
        }
    }
}
