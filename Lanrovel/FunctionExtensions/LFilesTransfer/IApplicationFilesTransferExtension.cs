namespace Lanrovel.FunctionExtensions.LFilesTransfer
{
    using global::Engineering.ComponentModel.FunctionStrategies;

    /// <summary>A device's answers for the transfer of application files.</summary>
    public interface IApplicationFilesTransferExtension : IFunctionStrategy
    {
        bool HasApplicationCredit { get; }

        uint AvailableApplicationCredit { get; }

        /// <summary>Whether a Profinet name must be checked before the transfer.</summary>
        bool ProfinetNameCheckRequired { get; }
    }
}
