namespace Lanrovel.GuiToolbox
{
    using System.Drawing;

    /// <summary>
    /// The value colours under the toolbox's name, as the GUI's common <see cref="Lanrovel.Gui.Common.Colors"/> gives them.
    /// </summary>
    public static class Colors
    {
        public static Color ReadError => Lanrovel.Gui.Common.Colors.ReadError;

        public static Color DeviceReadOnlyValue => Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;

        public static Color OfflineReadOnlyValue => Lanrovel.Gui.Common.Colors.OfflineReadOnlyValue;
    }
}
