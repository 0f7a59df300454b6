/*
 * Answers questions about the datalogger and the connected device by passing each request on to
 * the session. File extension and maximum channel count come from IDeviceOperationStrategy. Timing
 * and trigger specifications and trigger sources come from IDataloggerSpecificationStrategy.
 * Parameter hierarchy and variable and parameter lookups come from IControllerAdapter. Nothing is
 * cached, so each property read fetches the strategy or adapter again. SetSession, inherited from
 * SystemService, must be called before any member is used, because until then Session returns
 * null.
 */
using System.Xml;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Strategies;

namespace Lanrovel.Datalogger.Implementation.Services
{
    /// <summary>
    /// Keeps no state of its own apart from the session reference held by SystemService.
    /// </summary>
    public class DeviceOperations : SystemService, IDeviceOperations
    {        

        #region IDeviceOperations Members

        #region Properties

        /// <summary>
        /// Gets the datalogger file extenstion of the current variant
        /// </summary>
        public string DataloggerFileExtension
        {
            get
            {
                return this.Session.GetStrategy<IDeviceOperationStrategy>().DataloggerFileExtension;
            }
        }

        /// <summary>
        /// Retrieves the Timing Specifications from devices.
        /// </summary>
        public ITimingSpecifications TimingSpecifications
        {
            get
            {                
                return Session.GetStrategy<IDataloggerSpecificationStrategy>().TimingSpecifications;
            }
        }

        /// <summary>
        /// Retrieves the trigger Specifications from devices.
        /// </summary>
        public ITriggerSpecifications TriggerSpecifications
        {
            get
            {
                return Session.GetStrategy<IDataloggerSpecificationStrategy>().TriggerSpecifications;
            }
        }


        /// <summary>
        /// Get the maximum channel count allowed for datalogger
        /// for current controller variant
        /// </summary>
        public short MaximumChannels
        {
            get
            {
                // Returned as short; EngineerService.UpdateDefaultVariable reads this value into
                // an int before handing it to the controller adapter.
                return Session.GetStrategy<IDeviceOperationStrategy>().MaximumChannels;
            }
        }

        #endregion


        /// <summary>
        /// To refresh the trigger source selections
        /// </summary>
        public ITriggerSource GetTriggerSource(TriggerType triggerType, object parameter)
        {
            // What the parameter argument must hold depends on triggerType; it is passed on
            // unchanged and not checked here.
            return Session.GetStrategy<IDataloggerSpecificationStrategy>()
                .GetTriggerSource(triggerType, parameter);
        }

        public XmlDocument GetParametersHierarchy(IDeviceIdentity deviceIdentity)
        {
            return Session.GetAdapter<IControllerAdapter>()
                .GetParametersHierarchy(deviceIdentity);
        }

        /// <summary>
        /// This method return IVariable instance.
        /// </summary>
        public IVariable GetCodeIndexedVariable(string deviceDisplayName, string deviceSystemName, IDeviceIdentity deviceReferenceId, int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable)
        {
            // This overload names the device by display name, system name and reference id, and
            // passes all eight arguments to the adapter in the same order.
            return Session.GetAdapter<IControllerAdapter>()
                .GetCodeIndexedVariable(deviceDisplayName, deviceSystemName, deviceReferenceId, code, subCode, isBitMeaning, bitNumber, isCodeVariable);
        }

        public IVariable GetCodeIndexedVariable(int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable, IDeviceIdentity deviceIdentity)
        {
            // Unlike the overload above, this one adds a fixed false as the adapter's last
            // argument. ConfigurationService calls the same adapter method directly, with a null
            // device identity.
            return Session.GetAdapter<IControllerAdapter>()
                .GetCodeIndexedVariable(code, subCode, isBitMeaning, bitNumber, isCodeVariable, deviceIdentity, false);
        }

        /// <summary>
        /// This method returns Parameter instance.
        /// </summary>
        /// <param name="variable">IVariable instance reference</param>
        /// <returns>IParameter instance</returns>
        public IParameter GetAssociatedParameter(IVariable variable)
        {
            // Maps a variable back to the parameter that the controller adapter links it to.
            return Session.GetAdapter<IControllerAdapter>()
                .GetAssociatedParameter(variable);
        }  

        #endregion

    }
}
