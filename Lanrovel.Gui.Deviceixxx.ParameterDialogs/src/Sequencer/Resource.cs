namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// The name the sequencer page's designer reads the dialogs' texts and pictures under: those of
    /// <see cref="ParameterDialogs.Resource"/>.
    /// </summary>
    internal class Resource : ParameterDialogs.Resource
    {
    }
}
