namespace Lanrovel.Gui.ParameterToolbox
{
    public enum Alignment
    {
        Left,
        Right,
        Center,
        TopLeft = Left,
    }
}
