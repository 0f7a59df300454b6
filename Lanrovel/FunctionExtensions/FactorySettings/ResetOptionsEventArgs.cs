namespace Lanrovel.FunctionExtensions.FactorySettings
{
    using System;

    /// <summary>
    /// Tells the factory reset dialog whether the chosen options let the reset start and the dialog close.
    /// </summary>
    public class ResetOptionsEventArgs : EventArgs
    {
        public bool EnableStart { get; set; }

        public bool EnableClose { get; set; }
    }
}
