namespace Lanrovel.PackageStrategy.InstallStrategyLibrary
{
    /// <summary>
    /// Installs the motor description packages (.ldp), where the motor catalogue finds them by content type.
    /// </summary>
    public class MotorDescriptionInstallStrategy : StandardStrategy
    {
        public override string Name => "MotorDescriptionInstallStrategy";
    }
}
