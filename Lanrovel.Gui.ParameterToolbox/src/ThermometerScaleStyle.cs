namespace Lanrovel.Gui.ParameterToolbox
{
    public enum ThermometerScaleStyle
    {
        Scale100,
        Scale200,
        SixHundred,

        /// <summary>
        /// The style the i700's diagnosis names for its motor temperature. The thermometer draws no scale of a
        /// parameter's limits (it has an image, a scale factor and a colour limit for each of the three scales only,
        /// and painted no column for another style): it draws the 0-100 scale.
        /// </summary>
        MinimumMaximumScale = Scale100,
    }
}
