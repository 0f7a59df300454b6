/*
 * Declares the device-side limits and lookups that the datalogger uses: the file extension, the
 * timing and trigger specifications, and the maximum channel count as a short. It also declares
 * trigger sources by TriggerType and the variable and parameter lookups that IControllerAdapter
 * offers too.
 */
namespace Lanrovel.Datalogger.Contracts.Services
{
    using System.Xml;
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Model.Specification;

    /// <summary>
    /// The device's datalogger limits, trigger sources and variables.
    /// </summary>
    public interface IDeviceOperations
    {
        string DataloggerFileExtension { get; }

        ITimingSpecifications TimingSpecifications { get; }

        ITriggerSpecifications TriggerSpecifications { get; }

        short MaximumChannels { get; }

        ITriggerSource GetTriggerSource(TriggerType triggerType, object parameter);

        XmlDocument GetParametersHierarchy(IDeviceIdentity deviceIdentity);

        IVariable GetCodeIndexedVariable(string deviceDisplayName, string deviceSystemName, IDeviceIdentity deviceReferenceId, int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable);

        /// <summary>
        /// Unlike the matching IControllerAdapter overload, this one has no matchHardwareTypeOnly
        /// argument.
        /// </summary>
        IVariable GetCodeIndexedVariable(int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable, IDeviceIdentity deviceIdentity);

        IParameter GetAssociatedParameter(IVariable variable);
    }
}
