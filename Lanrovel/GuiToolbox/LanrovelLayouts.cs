namespace Lanrovel.GuiToolbox
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>).
    /// </summary>
    public static class LanrovelLayouts
    {
        public const int Right = LanrovelLayout.Left;
    }
}
