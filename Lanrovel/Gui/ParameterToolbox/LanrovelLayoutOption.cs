namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The layouts a parameter control can be asked for (see <see cref="LanrovelLayoutValueCalculator"/>).
    /// </summary>
    public enum LanrovelLayoutOption
    {
        /// <summary>
        /// Name with the value to its right.
        /// </summary>
        BaseMetrics,

        /// <summary>
        /// A taller control: the value below the name.
        /// </summary>
        ControlHeightStretch,
    }
}
