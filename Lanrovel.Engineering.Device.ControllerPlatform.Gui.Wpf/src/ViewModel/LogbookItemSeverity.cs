namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel
{
    using System;

    /// <summary>
    /// The severity categories the logbook filter shows or hides; each stands for the device's severity codes the
    /// filter assigns it, Unknown for every other code.
    /// </summary>
    [Flags]
    public enum LogbookItemSeverity
    {
        None = 0,
        Information = 1,
        Warning = 2,
        Trouble = 4,
        Fault = 8,
        Unknown = 16
    }
}
