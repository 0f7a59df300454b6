/*
 * Five named button layout choices, numbered 0 to 4 in declaration order.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    public enum ButtonLayout
    {
        Invert,
        Not,
        Small,
        BottomOnly,
        Horizontal,
    }
}
