namespace Lanrovel.AddIn.I700MotorCommissioning
{
    /// <summary>
    /// The message why a commissioning step of the i700 pages cannot start: the motor and encoder
    /// wizards' form, as these pages name it.
    /// </summary>
    internal class AbortMessageForm : Lanrovel.Gui.MotorAndEncoder.AbortMessageForm
    {
    }
}
