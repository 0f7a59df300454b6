namespace Lanrovel.Gui.ParameterToolbox
{
    public enum Alignment
    {
        Left,
        Right,
        Center,
        TopLeft = Left,
        // The i900 speed page's LED text.
        Top = Left,
        // The i900 friction compensation page's LED text.
        MiddleLeft = Left,
    }
}
