namespace Lanrovel.Model.Device
{
    public enum ControllerState
    {
        /// <summary>
        /// Zero is the default, so an uninitialised value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Disabled = 1,
        Enabled = 2,
        // The names the main program's commands use.
        None = Unknown,
        Inhibited = Disabled,
        Inhibit = Disabled,
        Active = Enabled,
        // The names the device strategies use: controller inhibit requested or released, the
        // drive's mode, and its state from the CiA 402 status word.
        HoldRequest = Disabled,
        Ready = Enabled,
        Inverter = 3,
        Controller = 4,
        Normal = 5,
        ControllerSto = 6,
        // The manual device control's names.
        Operational = Enabled,
        Inoperational = Disabled,
        Enable = Enabled,
        // The i900 factory reset's name for the enabled inverter.
        Run = Enabled,
    }
}
