using System.Drawing;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// The colours of the framed panel boxes of the settings view, as the frame gives them.
    /// </summary>
    internal static class PanelExtensions
    {
        public static Color PanelBoxBackgroundColor { get; set; }

        public static Color PanelBoxLineColor { get; set; }
    }
}
