namespace Lanrovel.Gui.ParameterToolbox
{
    public enum LedColorStyle
    {
        Green,
        Red,
        Yellow,
        Orange,
        Blue,
        Gray,
        Black,
        ErrorRed,
        WarningOrange,
        FullRed,
        CustomColor,
        CustomColor2,
        PurpleRound,
        // The i900 quick stop page's status LED.
        Status = Green,
        // The i900 optimizing pages' LEDs.
        solid_bl = Blue,
        solid_g = Green,
        // The i900 motor control page's LEDs.
        LedGreen = Green,
        LedYellow = Yellow,
        LedRed = Red,
    }
}
