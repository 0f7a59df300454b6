namespace Lanrovel.Gui.ParameterToolbox
{
    public enum ThermometerScaleStyle
    {
        Scale100,
        Scale200,
        SixHundred,
        MinimumMaximumScale,
    }
}
