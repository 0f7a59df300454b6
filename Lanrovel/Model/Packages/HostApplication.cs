namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The program that asks whether a safety device is supported.
    /// </summary>
    public enum HostApplication
    {
        Engineering,
        EasyStarter,
        Plc,
        ControlledMotor,
        EngineeringPcSystemSoftware
    }
}
