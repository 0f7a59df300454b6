namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    using System;
    using Lanrovel.FunctionExtensions.FactorySettings;

    /// <summary>
    /// The 8400 reset-options controls (standard and Motec) as their factory-settings extension
    /// uses them: the options chosen, and the event that tells the dialog what they allow.
    /// </summary>
    public interface IResetOptionsControl8400
    {
        event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        ResetOptionSelection8400 GetResetOptionSelection();
    }
}
