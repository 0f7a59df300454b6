namespace Lanrovel.MotorDescriptionEditor.Contract
{
    /// <summary>The answer to an editor message.</summary>
    internal enum MDEDialogResult
    {
        OK,
        Cancel
    }
}
