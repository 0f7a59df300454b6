/*
 * Builds the interface page in code. InitializeComponent creates every control, gathers the
 * per-bit boxes and the values into arrays, lays them out through Place and PlaceBit, and wires
 * all of them to the one parameter monitor. The arrays kept as fields let the three Set methods
 * switch whole groups at once. Every box starts disabled and every value read-only, so one of
 * these methods must run before the user can change anything.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Common
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// The page's controls (written: no file holds them): in the top row the bus inputs, the global
    /// input switch (subindex 1 bit 0), the technology application with its signal flow and the
    /// application selected (0x4001), the global output switch (subindex 101) and the bus outputs;
    /// below, the inputs (control word subindex 10 as LEDs and bit boxes, values 11 to 17, each with
    /// its switch, subindex 1 bits 1 to 7) and the outputs (status word 110, values 111 to 117).
    /// </summary>
    public partial class InterfaceControl
    {
        /// <summary>
        /// Horizontal step between bit columns: bit 31 sits at 10 + 28 × 31 = 878, and its 20-pixel
        /// box ends at 898, inside the 1010-pixel width.
        /// </summary>
        private const int BitPitch = 28;

        /// <summary>
        /// Index i holds the switch of subindex 1 bit i + 1; bit 0, the global switch, is kept
        /// apart.
        /// </summary>
        private BitCheckboxControl[] inputSwitches;

        private BitCheckboxControl[] controlWordBits;

        private BitCheckboxControl[] statusWordBits;

        /// <summary>
        /// Index 0 is the status word (subindex 110) and indexes 1 to 7 hold the values 111 to 117,
        /// so SetOutEnabled also makes the word itself editable.
        /// </summary>
        private ParameterControl[] outputValues;

        /// <summary>
        /// Lets the user switch the inputs: each value's switch (subindex 1 bits 1 to 7) and the bits
        /// of the control word (subindex 10), while the global input switch is on and the device online.
        /// </summary>
        private void SetInEnabled(bool enabled)
        {
            foreach (var checkbox in this.inputSwitches.Concat(this.controlWordBits))
            {
                checkbox.Enabled = enabled;
            }
        }

        /// <summary>
        /// Lets the user set the outputs: the bits of the status word (subindex 110) and the values
        /// 111 to 117, while the global output switch is on and the device online.
        /// </summary>
        private void SetOutEnabled(bool enabled)
        {
            foreach (var checkbox in this.statusWordBits)
            {
                checkbox.Enabled = enabled;
            }

            foreach (var control in this.outputValues)
            {
                control.AllowEdit = enabled;
            }
        }

        /// <summary>
        /// The global input and output switches (subindex 1 bit 0, subindex 101) can be switched only online.
        /// </summary>
        private void SetGlobalSwitchesEnabled(bool enabled)
        {
            this.bitCheckboxControl0x50xxSub1Bit0.Enabled = enabled;
            this.bitCheckboxControl0x50xxSub101.Enabled = enabled;
        }

        /// <summary>
        /// The OfType loops near the end reach only controls that Place has already added, so they
        /// must stay after the layout steps.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.pictureBoxWarning = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBoxTaIcon = new PictureBox();
            this.linkLabelFieldbusIn = new LinkLabel();
            this.linkLabelSystembusIn = new LinkLabel();
            this.linkLabelTechnologyApplication = new LinkLabel();
            this.linkLabelSignalflow = new LinkLabel();
            this.linkLabelFieldbusOut = new LinkLabel();
            this.linkLabelSystembusOut = new LinkLabel();
            this.parameterControl0x4001Sub0 = new ParameterControl();
            this.parameterValueComponent0x4001Sub0 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x50xxSub1 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x50xxSub101 = new ParameterValueComponent(this.components);
            this.bitCheckboxControl0x50xxSub101 = new BitCheckboxControl();

            this.pictureBoxSwitch1 = new PictureBox();
            this.pictureBoxSwitch2 = new PictureBox();
            this.pictureBoxSwitch3 = new PictureBox();
            this.pictureBoxSwitch4 = new PictureBox();
            this.pictureBoxSwitch5 = new PictureBox();
            this.pictureBoxSwitch6 = new PictureBox();
            this.pictureBoxSwitch7 = new PictureBox();
            this.pictureBoxSwitch8 = new PictureBox();
            this.pictureBoxSwitch9 = new PictureBox();
            this.pictureBoxSwitch10 = new PictureBox();
            this.pictureBoxSwitch11 = new PictureBox();
            this.parameterControl0x50xxSub10 = new ParameterControl();
            this.parameterControl0x50xxSub11 = new ParameterControl();
            this.parameterControl0x50xxSub12 = new ParameterControl();
            this.parameterControl0x50xxSub13 = new ParameterControl();
            this.parameterControl0x50xxSub14 = new ParameterControl();
            this.parameterControl0x50xxSub15 = new ParameterControl();
            this.parameterControl0x50xxSub16 = new ParameterControl();
            this.parameterControl0x50xxSub17 = new ParameterControl();
            this.parameterControl0x50xxSub110 = new ParameterControl();
            this.parameterControl0x50xxSub111 = new ParameterControl();
            this.parameterControl0x50xxSub112 = new ParameterControl();
            this.parameterControl0x50xxSub113 = new ParameterControl();
            this.parameterControl0x50xxSub114 = new ParameterControl();
            this.parameterControl0x50xxSub115 = new ParameterControl();
            this.parameterControl0x50xxSub116 = new ParameterControl();
            this.parameterControl0x50xxSub117 = new ParameterControl();
            this.bitCheckboxControl0x50xxSub1Bit0 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub1Bit1 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub1Bit2 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub1Bit3 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub1Bit4 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub1Bit5 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub1Bit6 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub1Bit7 = new BitCheckboxControl();
            this.ledControl0x50xxSub10Bit0 = new LedControl();
            this.ledControl0x50xxSub10Bit1 = new LedControl();
            this.ledControl0x50xxSub10Bit2 = new LedControl();
            this.ledControl0x50xxSub10Bit3 = new LedControl();
            this.ledControl0x50xxSub10Bit4 = new LedControl();
            this.ledControl0x50xxSub10Bit5 = new LedControl();
            this.ledControl0x50xxSub10Bit6 = new LedControl();
            this.ledControl0x50xxSub10Bit7 = new LedControl();
            this.ledControl0x50xxSub10Bit8 = new LedControl();
            this.ledControl0x50xxSub10Bit9 = new LedControl();
            this.ledControl0x50xxSub10Bit10 = new LedControl();
            this.ledControl0x50xxSub10Bit11 = new LedControl();
            this.ledControl0x50xxSub10Bit12 = new LedControl();
            this.ledControl0x50xxSub10Bit13 = new LedControl();
            this.ledControl0x50xxSub10Bit14 = new LedControl();
            this.ledControl0x50xxSub10Bit15 = new LedControl();
            this.ledControl0x50xxSub10Bit16 = new LedControl();
            this.ledControl0x50xxSub10Bit17 = new LedControl();
            this.ledControl0x50xxSub10Bit18 = new LedControl();
            this.ledControl0x50xxSub10Bit19 = new LedControl();
            this.ledControl0x50xxSub10Bit20 = new LedControl();
            this.ledControl0x50xxSub10Bit21 = new LedControl();
            this.ledControl0x50xxSub10Bit22 = new LedControl();
            this.ledControl0x50xxSub10Bit23 = new LedControl();
            this.ledControl0x50xxSub10Bit24 = new LedControl();
            this.ledControl0x50xxSub10Bit25 = new LedControl();
            this.ledControl0x50xxSub10Bit26 = new LedControl();
            this.ledControl0x50xxSub10Bit27 = new LedControl();
            this.ledControl0x50xxSub10Bit28 = new LedControl();
            this.ledControl0x50xxSub10Bit29 = new LedControl();
            this.ledControl0x50xxSub10Bit30 = new LedControl();
            this.ledControl0x50xxSub10Bit31 = new LedControl();
            this.bitCheckboxControl0x50xxSub10Bit0 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit1 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit2 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit3 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit4 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit5 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit6 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit7 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit8 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit9 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit10 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit11 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit12 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit13 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit14 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit15 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit16 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit17 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit18 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit19 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit20 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit21 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit22 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit23 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit24 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit25 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit26 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit27 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit28 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit29 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit30 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub10Bit31 = new BitCheckboxControl();
            this.ledControl0x50xxSub110Bit0 = new LedControl();
            this.ledControl0x50xxSub110Bit1 = new LedControl();
            this.ledControl0x50xxSub110Bit2 = new LedControl();
            this.ledControl0x50xxSub110Bit3 = new LedControl();
            this.ledControl0x50xxSub110Bit4 = new LedControl();
            this.ledControl0x50xxSub110Bit5 = new LedControl();
            this.ledControl0x50xxSub110Bit6 = new LedControl();
            this.ledControl0x50xxSub110Bit7 = new LedControl();
            this.ledControl0x50xxSub110Bit8 = new LedControl();
            this.ledControl0x50xxSub110Bit9 = new LedControl();
            this.ledControl0x50xxSub110Bit10 = new LedControl();
            this.ledControl0x50xxSub110Bit11 = new LedControl();
            this.ledControl0x50xxSub110Bit12 = new LedControl();
            this.ledControl0x50xxSub110Bit13 = new LedControl();
            this.ledControl0x50xxSub110Bit14 = new LedControl();
            this.ledControl0x50xxSub110Bit15 = new LedControl();
            this.ledControl0x50xxSub110Bit16 = new LedControl();
            this.ledControl0x50xxSub110Bit17 = new LedControl();
            this.ledControl0x50xxSub110Bit18 = new LedControl();
            this.ledControl0x50xxSub110Bit19 = new LedControl();
            this.ledControl0x50xxSub110Bit20 = new LedControl();
            this.ledControl0x50xxSub110Bit21 = new LedControl();
            this.ledControl0x50xxSub110Bit22 = new LedControl();
            this.ledControl0x50xxSub110Bit23 = new LedControl();
            this.ledControl0x50xxSub110Bit24 = new LedControl();
            this.ledControl0x50xxSub110Bit25 = new LedControl();
            this.ledControl0x50xxSub110Bit26 = new LedControl();
            this.ledControl0x50xxSub110Bit27 = new LedControl();
            this.ledControl0x50xxSub110Bit28 = new LedControl();
            this.ledControl0x50xxSub110Bit29 = new LedControl();
            this.ledControl0x50xxSub110Bit30 = new LedControl();
            this.ledControl0x50xxSub110Bit31 = new LedControl();
            this.bitCheckboxControl0x50xxSub110Bit0 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit1 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit2 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit3 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit4 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit5 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit6 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit7 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit8 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit9 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit10 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit11 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit12 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit13 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit14 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit15 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit16 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit17 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit18 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit19 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit20 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit21 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit22 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit23 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit24 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit25 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit26 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit27 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit28 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit29 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit30 = new BitCheckboxControl();
            this.bitCheckboxControl0x50xxSub110Bit31 = new BitCheckboxControl();
            this.SuspendLayout();
            this.inputSwitches = new[]
            {
                this.bitCheckboxControl0x50xxSub1Bit1, this.bitCheckboxControl0x50xxSub1Bit2, this.bitCheckboxControl0x50xxSub1Bit3, this.bitCheckboxControl0x50xxSub1Bit4,
                this.bitCheckboxControl0x50xxSub1Bit5, this.bitCheckboxControl0x50xxSub1Bit6, this.bitCheckboxControl0x50xxSub1Bit7
            };
            this.controlWordBits = new[]
            {
                this.bitCheckboxControl0x50xxSub10Bit0, this.bitCheckboxControl0x50xxSub10Bit1, this.bitCheckboxControl0x50xxSub10Bit2, this.bitCheckboxControl0x50xxSub10Bit3,
                this.bitCheckboxControl0x50xxSub10Bit4, this.bitCheckboxControl0x50xxSub10Bit5, this.bitCheckboxControl0x50xxSub10Bit6, this.bitCheckboxControl0x50xxSub10Bit7,
                this.bitCheckboxControl0x50xxSub10Bit8, this.bitCheckboxControl0x50xxSub10Bit9, this.bitCheckboxControl0x50xxSub10Bit10, this.bitCheckboxControl0x50xxSub10Bit11,
                this.bitCheckboxControl0x50xxSub10Bit12, this.bitCheckboxControl0x50xxSub10Bit13, this.bitCheckboxControl0x50xxSub10Bit14, this.bitCheckboxControl0x50xxSub10Bit15,
                this.bitCheckboxControl0x50xxSub10Bit16, this.bitCheckboxControl0x50xxSub10Bit17, this.bitCheckboxControl0x50xxSub10Bit18, this.bitCheckboxControl0x50xxSub10Bit19,
                this.bitCheckboxControl0x50xxSub10Bit20, this.bitCheckboxControl0x50xxSub10Bit21, this.bitCheckboxControl0x50xxSub10Bit22, this.bitCheckboxControl0x50xxSub10Bit23,
                this.bitCheckboxControl0x50xxSub10Bit24, this.bitCheckboxControl0x50xxSub10Bit25, this.bitCheckboxControl0x50xxSub10Bit26, this.bitCheckboxControl0x50xxSub10Bit27,
                this.bitCheckboxControl0x50xxSub10Bit28, this.bitCheckboxControl0x50xxSub10Bit29, this.bitCheckboxControl0x50xxSub10Bit30, this.bitCheckboxControl0x50xxSub10Bit31
            };
            this.statusWordBits = new[]
            {
                this.bitCheckboxControl0x50xxSub110Bit0, this.bitCheckboxControl0x50xxSub110Bit1, this.bitCheckboxControl0x50xxSub110Bit2, this.bitCheckboxControl0x50xxSub110Bit3,
                this.bitCheckboxControl0x50xxSub110Bit4, this.bitCheckboxControl0x50xxSub110Bit5, this.bitCheckboxControl0x50xxSub110Bit6, this.bitCheckboxControl0x50xxSub110Bit7,
                this.bitCheckboxControl0x50xxSub110Bit8, this.bitCheckboxControl0x50xxSub110Bit9, this.bitCheckboxControl0x50xxSub110Bit10, this.bitCheckboxControl0x50xxSub110Bit11,
                this.bitCheckboxControl0x50xxSub110Bit12, this.bitCheckboxControl0x50xxSub110Bit13, this.bitCheckboxControl0x50xxSub110Bit14, this.bitCheckboxControl0x50xxSub110Bit15,
                this.bitCheckboxControl0x50xxSub110Bit16, this.bitCheckboxControl0x50xxSub110Bit17, this.bitCheckboxControl0x50xxSub110Bit18, this.bitCheckboxControl0x50xxSub110Bit19,
                this.bitCheckboxControl0x50xxSub110Bit20, this.bitCheckboxControl0x50xxSub110Bit21, this.bitCheckboxControl0x50xxSub110Bit22, this.bitCheckboxControl0x50xxSub110Bit23,
                this.bitCheckboxControl0x50xxSub110Bit24, this.bitCheckboxControl0x50xxSub110Bit25, this.bitCheckboxControl0x50xxSub110Bit26, this.bitCheckboxControl0x50xxSub110Bit27,
                this.bitCheckboxControl0x50xxSub110Bit28, this.bitCheckboxControl0x50xxSub110Bit29, this.bitCheckboxControl0x50xxSub110Bit30, this.bitCheckboxControl0x50xxSub110Bit31
            };
            this.outputValues = new[]
            {
                this.parameterControl0x50xxSub110, this.parameterControl0x50xxSub111, this.parameterControl0x50xxSub112, this.parameterControl0x50xxSub113,
                this.parameterControl0x50xxSub114, this.parameterControl0x50xxSub115, this.parameterControl0x50xxSub116, this.parameterControl0x50xxSub117
            };
            var controlWordLeds = new[]
            {
                this.ledControl0x50xxSub10Bit0, this.ledControl0x50xxSub10Bit1, this.ledControl0x50xxSub10Bit2, this.ledControl0x50xxSub10Bit3,
                this.ledControl0x50xxSub10Bit4, this.ledControl0x50xxSub10Bit5, this.ledControl0x50xxSub10Bit6, this.ledControl0x50xxSub10Bit7,
                this.ledControl0x50xxSub10Bit8, this.ledControl0x50xxSub10Bit9, this.ledControl0x50xxSub10Bit10, this.ledControl0x50xxSub10Bit11,
                this.ledControl0x50xxSub10Bit12, this.ledControl0x50xxSub10Bit13, this.ledControl0x50xxSub10Bit14, this.ledControl0x50xxSub10Bit15,
                this.ledControl0x50xxSub10Bit16, this.ledControl0x50xxSub10Bit17, this.ledControl0x50xxSub10Bit18, this.ledControl0x50xxSub10Bit19,
                this.ledControl0x50xxSub10Bit20, this.ledControl0x50xxSub10Bit21, this.ledControl0x50xxSub10Bit22, this.ledControl0x50xxSub10Bit23,
                this.ledControl0x50xxSub10Bit24, this.ledControl0x50xxSub10Bit25, this.ledControl0x50xxSub10Bit26, this.ledControl0x50xxSub10Bit27,
                this.ledControl0x50xxSub10Bit28, this.ledControl0x50xxSub10Bit29, this.ledControl0x50xxSub10Bit30, this.ledControl0x50xxSub10Bit31
            };
            var statusWordLeds = new[]
            {
                this.ledControl0x50xxSub110Bit0, this.ledControl0x50xxSub110Bit1, this.ledControl0x50xxSub110Bit2, this.ledControl0x50xxSub110Bit3,
                this.ledControl0x50xxSub110Bit4, this.ledControl0x50xxSub110Bit5, this.ledControl0x50xxSub110Bit6, this.ledControl0x50xxSub110Bit7,
                this.ledControl0x50xxSub110Bit8, this.ledControl0x50xxSub110Bit9, this.ledControl0x50xxSub110Bit10, this.ledControl0x50xxSub110Bit11,
                this.ledControl0x50xxSub110Bit12, this.ledControl0x50xxSub110Bit13, this.ledControl0x50xxSub110Bit14, this.ledControl0x50xxSub110Bit15,
                this.ledControl0x50xxSub110Bit16, this.ledControl0x50xxSub110Bit17, this.ledControl0x50xxSub110Bit18, this.ledControl0x50xxSub110Bit19,
                this.ledControl0x50xxSub110Bit20, this.ledControl0x50xxSub110Bit21, this.ledControl0x50xxSub110Bit22, this.ledControl0x50xxSub110Bit23,
                this.ledControl0x50xxSub110Bit24, this.ledControl0x50xxSub110Bit25, this.ledControl0x50xxSub110Bit26, this.ledControl0x50xxSub110Bit27,
                this.ledControl0x50xxSub110Bit28, this.ledControl0x50xxSub110Bit29, this.ledControl0x50xxSub110Bit30, this.ledControl0x50xxSub110Bit31
            };
            var inputValues = new[]
            {
                this.parameterControl0x50xxSub11, this.parameterControl0x50xxSub12, this.parameterControl0x50xxSub13, this.parameterControl0x50xxSub14,
                this.parameterControl0x50xxSub15, this.parameterControl0x50xxSub16, this.parameterControl0x50xxSub17
            };
            var inputSwitchPictures = new[]
            {
                this.pictureBoxSwitch5, this.pictureBoxSwitch6, this.pictureBoxSwitch7, this.pictureBoxSwitch8,
                this.pictureBoxSwitch9, this.pictureBoxSwitch10, this.pictureBoxSwitch11
            };

            // The top row: bus inputs, the global input switch, the technology application, the global
            // output switch, bus outputs.
            this.Place(this.linkLabelFieldbusIn, "linkLabelFieldbusIn", 10, 10, 120, 20);
            this.Place(this.linkLabelSystembusIn, "linkLabelSystembusIn", 10, 35, 120, 20);
            this.Place(this.pictureBoxSwitch1, "pictureBoxSwitch1", 140, 10, 70, 50);
            this.Place(this.pictureBoxSwitch2, "pictureBoxSwitch2", 220, 10, 70, 50);
            this.Place(this.bitCheckboxControl0x50xxSub1Bit0, "bitCheckboxControl0x50xxSub1Bit0", 245, 65, 20, 20);
            this.Place(this.pictureBoxTaIcon, "pictureBoxTaIcon", 300, 10, 100, 100);
            this.Place(this.linkLabelTechnologyApplication, "linkLabelTechnologyApplication", 410, 10, 250, 20);
            this.Place(this.linkLabelSignalflow, "linkLabelSignalflow", 410, 35, 250, 20);
            this.Place(this.parameterControl0x4001Sub0, "parameterControl0x4001Sub0", 410, 60, 300, 21);
            this.Place(this.pictureBoxWarning, "pictureBoxWarning", 410, 88, 20, 20);
            this.Place(this.pictureBox1, "pictureBox1", 435, 88, 20, 20);
            this.Place(this.pictureBoxSwitch3, "pictureBoxSwitch3", 720, 10, 70, 50);
            this.Place(this.bitCheckboxControl0x50xxSub101, "bitCheckboxControl0x50xxSub101", 745, 65, 20, 20);
            this.Place(this.pictureBoxSwitch4, "pictureBoxSwitch4", 800, 10, 70, 50);
            this.Place(this.linkLabelFieldbusOut, "linkLabelFieldbusOut", 880, 10, 120, 20);
            this.Place(this.linkLabelSystembusOut, "linkLabelSystembusOut", 880, 35, 120, 20);

            // The inputs, then the outputs: the word with its bits as LEDs and boxes, then the values.
            this.Place(this.parameterControl0x50xxSub10, "parameterControl0x50xxSub10", 10, 120, 300, 21);
            this.Place(this.parameterControl0x50xxSub110, "parameterControl0x50xxSub110", 10, 420, 300, 21);
            for (int bit = 0; bit < 32; bit++)
            {
                this.PlaceBit(controlWordLeds[bit], this.controlWordBits[bit], "0x50xxSub10Bit", bit, 145);
                this.PlaceBit(statusWordLeds[bit], this.statusWordBits[bit], "0x50xxSub110Bit", bit, 445);
            }

            for (int value = 0; value < 7; value++)
            {
                this.Place(inputSwitchPictures[value], "pictureBoxSwitch" + (value + 5), 10, 200 + (30 * value), 35, 25);
                this.Place(this.inputSwitches[value], "bitCheckboxControl0x50xxSub1Bit" + (value + 1), 50, 202 + (30 * value), 20, 20);
                this.inputSwitches[value].BitIndex = value + 1;
                this.Place(inputValues[value], "parameterControl0x50xxSub" + (value + 11), 80, 200 + (30 * value), 300, 21);
                this.Place(this.outputValues[value + 1], "parameterControl0x50xxSub" + (value + 111), 80, 500 + (30 * value), 300, 21);
            }

            foreach (var picture in this.Controls.OfType<PictureBox>().Where(picture => picture.Name.StartsWith("pictureBoxSwitch")))
            {
                picture.SizeMode = PictureBoxSizeMode.Zoom;
                picture.Image = Resource.Interface_switch_R_closed_70x50;
            }

            this.pictureBoxTaIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxWarning.Image = Resource.message_warning_20x20;
            this.parameterControl0x4001Sub0.ParameterId = "I0x4001:0";
            this.parameterValueComponent0x4001Sub0.ParameterId = "I0x4001:0";
            this.parameterControl0x4001Sub0.AllowEdit = false;
            this.parameterControl0x4001Sub0.LinkClicked += this.parameterControl_LinkClicked;
            foreach (var link in this.Controls.OfType<LinkLabel>())
            {
                link.LinkClicked += this.linkLabel_LinkClicked;
            }

            // Every value starts read-only and every box disabled until the switches' values and
            // the connection are known.
            foreach (var control in this.Controls.OfType<ParameterControl>())
            {
                control.AllowEdit = false;
                control.ParameterMonitor = this.parameterMonitorComponent;
            }

            foreach (var checkbox in this.Controls.OfType<BitCheckboxControl>())
            {
                checkbox.Enabled = false;
                checkbox.ParameterMonitor = this.parameterMonitorComponent;
            }

            foreach (var led in this.Controls.OfType<LedControl>())
            {
                led.ParameterMonitor = this.parameterMonitorComponent;
            }

            this.parameterValueComponent0x4001Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x50xxSub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x50xxSub1.ParameterResultNotified += this.parameterValueComponent0x50xxSub1_ParameterResultNotified;
            this.parameterValueComponent0x50xxSub101.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x50xxSub101.ParameterResultNotified += this.parameterValueComponent0x50xxSub101_ParameterResultNotified;
            this.Name = "InterfaceControl";
            this.Size = new Size(1010, 720);
            this.ResumeLayout(false);
        }

        private void Place(Control control, string name, int x, int y, int width, int height)
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            this.Controls.Add(control);
        }

        /// <summary>A bit of a word: its LED above its box, one column a bit.</summary>
        private void PlaceBit(LedControl led, BitCheckboxControl checkbox, string name, int bit, int y)
        {
            // For bit 3 of the control word (y = 145), the LED lands at (94, 145) and its box at
            // (94, 170).
            this.Place(led, "ledControl" + name + bit, 10 + (BitPitch * bit), y, 20, 20);
            this.Place(checkbox, "bitCheckboxControl" + name + bit, 10 + (BitPitch * bit), y + 25, 20, 20);
            // The LED takes the bit index as uint and the box takes it as int.
            led.BitIndex = (uint)bit;
            checkbox.BitIndex = bit;
        }
    }
}
