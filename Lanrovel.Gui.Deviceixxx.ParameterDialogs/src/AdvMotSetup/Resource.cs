namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    /// <summary>
    /// The name the advanced motor setup page's designer reads the dialogs' texts and pictures under: those of
    /// <see cref="ParameterDialogs.Resource"/>.
    /// </summary>
    internal class Resource : ParameterDialogs.Resource
    {
    }
}
