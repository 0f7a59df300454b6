namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The i900 trimming and position offset page's names of <see cref="ParameterControl.LanrovelLayout"/> values:
    /// the name with the value to its right.
    /// </summary>
    public static class ControllerPlatformLayout
    {
        public const int Front = LanrovelLayout.Left;

        public const int Rear = LanrovelLayout.Left;
    }
}
