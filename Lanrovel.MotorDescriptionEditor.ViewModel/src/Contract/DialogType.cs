namespace Lanrovel.MotorDescriptionEditor.Contract
{
    /// <summary>The kind of message the editor shows: errors stop a save, warnings ask.</summary>
    internal enum DialogType
    {
        Error,
        Warning
    }
}
