/*
 * Declares the instance state of InterfaceControl, a ParameterDialogBase subclass, with no
 * behaviour of its own: a connection manager, a connection state, a private integer
 * ParameterIndex, and a large set of WinForms and parameter-toolbox controls. By name, the
 * controls form groups: ParameterControl fields, one LedControl for each bit 0 to 31 under the
 * Sub10 and Sub110 names, one BitCheckboxControl for each bit 0 to 31 under the same two names
 * plus bits 0 to 7 under Sub1, three ParameterValueComponent fields, and the link labels, picture
 * boxes and ToolTip around them. Every field is private, per instance and not readonly, so each
 * starts as null and ParameterIndex starts at 0 until code in this class assigns them.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Common
{
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Services.ConnectionManager;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class InterfaceControl : ParameterDialogBase
    {
        /// <summary>
        /// Typed as the IConnectionManager interface from the Services namespace, so any
        /// implementation can be assigned; it stays null until something sets it, and any use
        /// before that would dereference null.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// ConnectionState is imported through a Lanrovel namespace, not System.Data, so it is the
        /// Lanrovel type; as a field it holds whatever value was last stored, not a live reading of
        /// the connection.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Typed as the System.ComponentModel IContainer interface, which groups components and is
        /// itself disposable, so non-control components such as the ToolTip field can be added to
        /// it and disposed along with it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// PictureBox fields like this one, and the others below, come from System.Windows.Forms
        /// through the using directive; toolbox types have no using directive and are written with
        /// their full Lanrovel.Gui.ParameterToolbox namespace.
        /// </summary>
        private PictureBox pictureBoxWarning;
        /// <summary>
        /// Shares its 0x4001Sub0 suffix with parameterValueComponent0x4001Sub0, which pairs the two
        /// by name; the 0x4001 part is the only fixed prefix here, while all the other parameter
        /// names use 0x50xx.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x4001Sub0;
        /// <summary>
        /// The only PictureBox whose name gives no role; keep the name as it stands when looking
        /// for its uses.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// The link labels come in In/Out pairs for the fieldbus and systembus names, plus single
        /// labels for the technology application and the signal flow.
        /// </summary>
        private LinkLabel linkLabelFieldbusIn;
        private LinkLabel linkLabelSystembusIn;
        /// <summary>
        /// Sub10 and Sub110 are the two names that have a full set of 32 LedControl and 32
        /// BitCheckboxControl fields, one for each bit 0 to 31; this control and the next one head
        /// those two groups.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub110;
        /// <summary>
        /// Declared apart from its In counterparts; the order of declaration sets no layout or
        /// behaviour, so the fields can be grouped by name, not by position.
        /// </summary>
        private LinkLabel linkLabelTechnologyApplication;
        private LinkLabel linkLabelSystembusOut;
        private LinkLabel linkLabelFieldbusOut;
        /// <summary>
        /// Sub11 to Sub17 match Sub111 to Sub117 with an offset of 100 in the name, the same offset
        /// as Sub10/Sub110 and Sub1/Sub101, so a change to one of these controls probably has a
        /// twin in the other series.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub11;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub12;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub13;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub14;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub15;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub16;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub17;
        /// <summary>
        /// This series is declared in descending order, 117 down to 111, unlike the ascending Sub11
        /// to Sub17 series above.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub117;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub116;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub115;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub114;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub113;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub112;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x50xxSub111;
        /// <summary>
        /// The Sub10 LED fields are declared out of numeric order (0 to 9, 19 down to 10, 30 down
        /// to 20, then 31), so they cannot be taken as a bit sequence by position; all 32 bits, 0
        /// to 31, are present once each.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit6;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit7;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit8;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit9;
        /// <summary>
        /// The bit number in the name is the only thing that links each LED to a bit; nothing in
        /// the declaration binds a field to its bit.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit19;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit18;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit17;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit16;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit15;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit14;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit13;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit12;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit11;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit10;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit30;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit29;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit28;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit27;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit26;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit25;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit24;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit23;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit22;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit21;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit20;
        /// <summary>
        /// Bit31 is declared last and apart from its run of 30 down to 20; this completes the 32
        /// Sub10 LEDs.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub10Bit31;
        /// <summary>
        /// The Sub110 LEDs run strictly from Bit31 down to Bit0, with 32 fields and no gaps.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit31;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit30;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit29;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit28;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit27;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit26;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit25;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit24;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit23;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit22;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit21;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit20;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit19;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit18;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit17;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit16;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit15;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit14;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit13;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit12;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit11;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit10;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit9;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit8;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit7;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit6;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x50xxSub110Bit0;
        /// <summary>
        /// Eleven PictureBox fields numbered 1 to 11 in ascending order; the names give no mapping
        /// from each switch to a parameter or bit.
        /// </summary>
        private PictureBox pictureBoxSwitch1;
        private PictureBox pictureBoxSwitch2;
        private PictureBox pictureBoxSwitch3;
        private PictureBox pictureBoxSwitch4;
        private PictureBox pictureBoxSwitch5;
        private PictureBox pictureBoxSwitch6;
        private PictureBox pictureBoxSwitch7;
        private PictureBox pictureBoxSwitch8;
        private PictureBox pictureBoxSwitch9;
        private PictureBox pictureBoxSwitch10;
        private PictureBox pictureBoxSwitch11;
        /// <summary>
        /// Sub1 Bit0 is declared here, while Sub1 Bits 1 to 7 appear after the Sub110 checkboxes,
        /// so the eight Sub1 checkboxes are split across the list.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit0;
        /// <summary>
        /// The Sub10 checkboxes are declared in byte-sized runs: 0 to 7 ascending, then 15 to 8, 23
        /// to 16 and 31 to 24 descending; together they cover all 32 bits once each.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit0;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit1;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit2;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit3;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit4;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit5;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit6;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit7;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit15;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit14;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit13;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit12;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit11;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit10;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit9;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit8;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit23;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit22;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit21;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit20;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit19;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit18;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit17;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit16;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit31;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit30;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit29;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit28;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit27;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit26;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit25;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub10Bit24;
        /// <summary>
        /// The Sub110 checkboxes run strictly from Bit31 down to Bit0, matching the order of the
        /// Sub110 LED fields.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit31;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit30;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit29;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit28;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit27;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit26;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit25;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit24;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit23;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit22;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit21;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit20;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit19;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit18;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit17;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit16;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit15;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit14;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit13;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit12;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit11;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit10;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit9;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit8;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit7;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit6;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit5;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit4;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit3;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit2;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit1;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub110Bit0;
        /// <summary>
        /// These complete the eight Sub1 checkboxes (bits 0 to 7), so Sub1 has checkboxes for the
        /// low byte only, unlike the 32-bit Sub10 and Sub110 groups.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit1;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit2;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit3;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit4;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit5;
        /// <summary>
        /// Bit7 is declared before Bit6; the order has no effect, but it matters for any code that
        /// walks these fields by position.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit7;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub1Bit6;
        /// <summary>
        /// A ParameterValueComponent sits beside the eight Sub1 bit checkboxes, so this name has
        /// one whole-value component and eight per-bit controls.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x50xxSub1;
        /// <summary>
        /// Sub101 is the offset-by-100 counterpart of Sub1; its only other control is the
        /// BitCheckboxControl below, which has no bit suffix.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x50xxSub101;
        /// <summary>
        /// Matches parameterControl0x4001Sub0 by name, giving the 0x4001 parameter both a
        /// ParameterControl and a value component.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x4001Sub0;
        /// <summary>
        /// The only BitCheckboxControl with no Bit number in its name, so the name does not tell
        /// which bit of Sub101 it covers.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x50xxSub101;
        /// <summary>
        /// Declared separately from the fieldbus, systembus and technology application link labels;
        /// like them, it starts as null.
        /// </summary>
        private LinkLabel linkLabelSignalflow;
        /// <summary>
        /// ToolTip derives from Component, not Control, so it never sits in a Controls collection;
        /// this is why a component container such as the components field can hold it instead.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// The last PictureBox; its name refers to an icon, unlike the numbered switch images and
        /// the warning image.
        /// </summary>
        private PictureBox pictureBoxTaIcon;

        /// <summary>
        /// A private auto-property with no range check: it accepts any int, including negative
        /// values, and reads 0 until it is set. Being private, only code inside InterfaceControl
        /// can read or change it.
        /// </summary>
        private int ParameterIndex { get; set; }
    }
}
