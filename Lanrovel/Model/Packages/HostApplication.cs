namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The program a device or package is used with.
    /// </summary>
    public enum HostApplication
    {
        Unknown,
        Default,
        Engineering,
        EngineeringPcSystemSoftware,
        EasyStarter,
        Plc,
        Parameterization,
        ControlledMotor,
        CiA402
    }
}
