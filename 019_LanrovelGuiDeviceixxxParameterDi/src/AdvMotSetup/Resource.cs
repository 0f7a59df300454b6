namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    using System.Drawing;

    /// <summary>
    /// The images of the advanced motor setup page, kept in the dialogs' <see cref="ParameterDialogs.Resource"/>.
    /// </summary>
    internal static class Resource
    {
        internal static Bitmap ASM_circuit_diagram_550x175 => ParameterDialogs.Resource.ASM_circuit_diagram_550x175;

        internal static Bitmap SM_circuit_diagram_350x175 => ParameterDialogs.Resource.SM_circuit_diagram_350x175;

        internal static Bitmap message_warning_40x40 => ParameterDialogs.Resource.message_warning_40x40;
    }
}
