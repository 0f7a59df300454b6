/*
 * Lists every entry of the main and then the user motor description index in a list box and
 * returns the entry the user picks. Each entry is wrapped in MotorItem, whose display text is also
 * what the device's motor designation is matched against. OK is enabled only while an item is
 * selected, and a double click presses OK.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Motor;
    using Lanrovel.Services.Motor;

    /// <summary>
    /// Lets the user pick a motor from the motor description index (the catalogue's and the user's motors); the
    /// motor the device names is selected first.
    /// </summary>
    internal class SelectMotorFromIndexForm : Form
    {
        private ListBox listBoxMotors;
        private Button buttonOk;
        private Button buttonCancel;

        public SelectMotorFromIndexForm()
        {
            this.InitializeComponent();
        }

        /// <summary>Gets the motor chosen, or null.</summary>
        internal IMotorDescriptionIndexEntry SelectedMotorDescriptionIndexEntry => (this.listBoxMotors.SelectedItem as MotorItem)?.Entry;

        /// <summary>Lists the motors of the index and selects the one whose name is the device's motor designation.</summary>
        internal void Initialize(string motorDesignation)
        {
            IMotorDescriptionManager manager = SystemManager.GetService<IMotorDescriptionManager>();
            // Both indexes are null when the manager service is missing. Those indexes, and any
            // without entries, are skipped by the Where below.
            var indexes = new[] { manager?.MotorDescriptionIndex, manager?.UserMotorDescriptionIndex };
            foreach (IMotorDescriptionIndexEntry entry in indexes.Where(index => index?.Entries != null).SelectMany(index => index.Entries))
            {
                var item = new MotorItem(entry);
                this.listBoxMotors.Items.Add(item);
                // Matching uses the displayed, culture-dependent name. If several items match, the
                // last one stays selected; if none does, nothing is selected and OK stays
                // disabled.
                if (motorDesignation != null && item.ToString() == motorDesignation)
                {
                    this.listBoxMotors.SelectedItem = item;
                }
            }
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SelectMotorFromIndexForm));
            this.listBoxMotors = new ListBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            resources.ApplyResources(this.listBoxMotors, "listBoxMotors");
            this.listBoxMotors.Name = "listBoxMotors";
            this.listBoxMotors.SelectedIndexChanged += (sender, e) => this.buttonOk.Enabled = this.listBoxMotors.SelectedItem != null;
            this.listBoxMotors.DoubleClick += (sender, e) => this.buttonOk.PerformClick();
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Enabled = false;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.MinimizeBox = false;
            this.Name = "SelectMotorFromIndexForm";
            this.Controls.Add(this.listBoxMotors);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.ResumeLayout(false);
        }

        /// <summary>A motor of the list, shown by its name in the user's language, else in English, else by its id.</summary>
        private sealed class MotorItem
        {
            internal MotorItem(IMotorDescriptionIndexEntry entry)
            {
                this.Entry = entry;
            }

            internal IMotorDescriptionIndexEntry Entry { get; }

            public override string ToString()
            {
                var names = this.Entry.MotorNameList;
                string name = null;
                // TryGetValue clears name on a miss. So when names is null, or neither the UI
                // culture nor en-US is found, the id is shown.
                if (names != null && !names.TryGetValue(CultureInfo.CurrentUICulture, out name))
                {
                    names.TryGetValue(CultureInfo.GetCultureInfo("en-US"), out name);
                }

                return name ?? this.Entry.Id;
            }
        }
    }
}
