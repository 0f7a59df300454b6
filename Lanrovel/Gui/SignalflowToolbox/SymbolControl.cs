namespace Lanrovel.Gui.SignalflowToolbox
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// A symbol (a block) in a dialog's signal-flow picture; a dialog opened from it shows its
    /// <see cref="SymbolName"/> (written: the toolbox's symbol is missing; its picture is blank).
    /// </summary>
    public class SymbolControl : UserControl
    {
        [Category("Appearance")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string SymbolName { get; set; }
    }
}
