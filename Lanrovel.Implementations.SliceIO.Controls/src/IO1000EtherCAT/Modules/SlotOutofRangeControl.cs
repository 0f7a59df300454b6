namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using System.Windows.Forms;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Loads when the module's slot is out of range
    /// </summary>
    /// <seealso cref="Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules.ModuleBaseControl" />
    public partial class SlotOutofRangeControl : ModuleBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlotOutofRangeControl"/> class.
        /// </summary>
        public SlotOutofRangeControl(IDeviceModule context)
            : base(context)
        {
            this.InitializeComponent();
            // The base constructor has already run, so slotOffset is set by the time the box is
            // filled. The box is read-only.
            this.textBoxSlotNo.Text = this.slotOffset.ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
