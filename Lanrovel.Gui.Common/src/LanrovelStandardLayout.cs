using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.Gui.Common
{
    /// <summary>
    /// Standard values of <see cref="ParameterControl.LanrovelLayout"/> (written: missing from the part).
    /// </summary>
    public static class LanrovelStandardLayout
    {
        /// <summary>The plain control: the name with the value beside it (the toolbox's default).</summary>
        public const int Pure = LanrovelLayout.LCA1;
    }
}
