namespace Lanrovel.FunctionExtensions.LFilesTransfer
{
    using global::Engineering.ComponentModel.FunctionStrategies;

    /// <summary>
    /// What a device says about taking application files: whether it counts application credits,
    /// how many are left, and whether a Profinet name must be checked first.
    /// </summary>
    public interface IApplicationFilesTransferExtension : IFunctionStrategy
    {
        bool HasApplicationCredit { get; }

        uint AvailableApplicationCredit { get; }

        bool ProfinetNameCheckRequired { get; }
    }
}
