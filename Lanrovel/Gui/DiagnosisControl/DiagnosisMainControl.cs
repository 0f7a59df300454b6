namespace Lanrovel.Gui.DiagnosisControl
{
    using System.Windows.Forms;
    using Lanrovel.GUI.HelpManager;
    using Lanrovel.Model.AddInManagement;

    /// <summary>
    /// The base of the device add-ins' diagnosis tabs: a tool strip with one button per
    /// <see cref="DiagnosisOption"/> that the device offers (each shown through its ...Visible
    /// property), above the device's own controls. A click on a button is handed to
    /// <see cref="OnDiagnosisOptionButtonClick"/>.
    /// </summary>
    public class DiagnosisMainControl : BasicDialogHelpControl, IAddInControl
    {
        protected readonly ToolStrip toolStrip = new ToolStrip { Dock = DockStyle.Top, Name = "toolStrip" };
        protected readonly ToolStripButton tsLogbook;
        protected readonly ToolStripButton tsFieldBus;
        protected readonly ToolStripButton tsIOTerminal;
        protected readonly ToolStripButton tsDeviceIdentification;
        protected readonly ToolStripButton tsTimersAndCounters;
        protected readonly ToolStripButton tsProcessController;
        protected readonly ToolStripButton tsSequencer;
        protected readonly ToolStripButton tsSafety;
        protected readonly ToolStripButton tsTechnologyApplication;

        public DiagnosisMainControl()
        {
            tsLogbook = AddButton(DiagnosisOption.Logbook);
            tsFieldBus = AddButton(DiagnosisOption.FieldBus);
            tsIOTerminal = AddButton(DiagnosisOption.IOTerminal);
            tsDeviceIdentification = AddButton(DiagnosisOption.DeviceIdentification);
            tsTimersAndCounters = AddButton(DiagnosisOption.TimersAndCounters);
            tsProcessController = AddButton(DiagnosisOption.ProcessController);
            tsSequencer = AddButton(DiagnosisOption.Sequencer);
            tsSafety = AddButton(DiagnosisOption.Safety);
            tsTechnologyApplication = AddButton(DiagnosisOption.TechnologyApplication);
            // The logbook, fieldbus and I/O terminal buttons are shown unless a tab hides them; the others only where a tab shows them.
            tsDeviceIdentification.Available = false;
            tsTimersAndCounters.Available = false;
            tsProcessController.Available = false;
            tsSequencer.Available = false;
            tsSafety.Available = false;
            tsTechnologyApplication.Available = false;
            Controls.Add(toolStrip);
        }

        public virtual Control AddInControl => this;

        public IAddInControlDescription AddInControlDescription { get; set; }

        public bool LogbookVisible { get => tsLogbook.Available; set => tsLogbook.Available = value; }

        public bool LogbookEnabled { get => tsLogbook.Enabled; set => tsLogbook.Enabled = value; }

        public bool FieldBusDiagnosisVisible { get => tsFieldBus.Available; set => tsFieldBus.Available = value; }

        public bool IOTerminalVisible { get => tsIOTerminal.Available; set => tsIOTerminal.Available = value; }

        public bool DeviceIdentificationVisible { get => tsDeviceIdentification.Available; set => tsDeviceIdentification.Available = value; }

        public bool TimersAndCountersVisible { get => tsTimersAndCounters.Available; set => tsTimersAndCounters.Available = value; }

        public bool ProcessControllerVisible { get => tsProcessController.Available; set => tsProcessController.Available = value; }

        public bool SequencerVisible { get => tsSequencer.Available; set => tsSequencer.Available = value; }
        public bool SafetyDiagnosisVisible { get => tsSafety.Available; set => tsSafety.Available = value; }

        public bool TechnologyApplicationVisible { get => tsTechnologyApplication.Available; set => tsTechnologyApplication.Available = value; }

        // The i900 diagnosis tab's names of the I/O terminal and safety buttons.
        protected ToolStripButton tsIOdiagnosis => tsIOTerminal;

        protected ToolStripButton tsSafetyDiagnosis => tsSafety;

        public virtual void OnShowAddInControl()
        {
        }

        public virtual void OnHideAddInControl()
        {
        }

        /// <summary>
        /// Is called when the user has clicked on one of the diagnosis buttons.
        /// </summary>
        protected virtual void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
        }

        private ToolStripButton AddButton(DiagnosisOption option)
        {
            var button = new ToolStripButton(option.ToString()) { Name = "ts" + option };
            button.Click += (sender, e) => OnDiagnosisOptionButtonClick(option);
            toolStrip.Items.Add(button);
            return button;
        }
    }
}
