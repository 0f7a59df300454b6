namespace Lanrovel.AddIn.Device9400.Settings.FieldbusSetup
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for a fieldbus's process data words: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class ProcessDataControl : ParameterDialogBase
    {
    }
}
