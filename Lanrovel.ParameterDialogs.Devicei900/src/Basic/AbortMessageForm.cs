namespace Lanrovel.ParameterDialogs.Devicei900.Basic
{
    /// <summary>
    /// The message why a wizard of the basic setup pages cannot start: the motor and encoder
    /// wizards' form, as these pages name it.
    /// </summary>
    internal class AbortMessageForm : Lanrovel.Gui.MotorAndEncoder.AbortMessageForm
    {
    }
}
