/*
 * Adds diagnosis tabs and function strategies for devices that Utility classifies as a safety
 * controller or as one of two safety I/O kinds, and returns nothing for other contexts. The
 * constructor fills the injected services. StartUpAddIn then registers the instance as a function
 * strategy factory. The host asks GetControlDescriptions which tab a context gets, then passes a
 * returned description back to GetControl to build the matching control. GetFunctionStrategy maps
 * a requested strategy interface and the device kind to a new extension bound to that context.
 */
using System.Windows.Forms;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTextsExportManager;
using Lanrovel.Services.HelpManager;
using Unity;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    /////////////////////////////////////////////////////////////////
    #region SafetyControllerAddIn

    public class SafetyControllerAddIn : IAddIn, IFunctionStrategyFactory
    {
        #region Constructor

        public SafetyControllerAddIn()
        {
            // Runs first so the [Dependency] properties can be filled before any member uses them;
            // GetControlDescriptions needs AddInManager.
            SystemManager.InjectServices(this);
        }

        #endregion

        #region Properties

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public IAddInManager AddInManager { get; set; }

        #endregion

        #region IAddIn members

        public void StartUpAddIn()
        {
            // From start-up on, the function strategy manager can reach GetFunctionStrategy.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(this);
        }

        public void ShutDownAddIn()
        {
        }

        #endregion

        #region IAddIn member "Controls"

        /// <summary>
        /// Each device kind gets at most one tab. Its description is created on first request and
        /// cached, so later calls for any matching device return the same object. A context that is
        /// neither a controller nor safety I/O yields null, not an empty collection.
        /// </summary>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            if (Utility.IsSafetyController(context))
            {
                if (diagnosisControllerControlDescription == null)
                {
                    diagnosisControllerControlDescription = AddInManager.CreateAddInControlDescription(this,
                                                                                                       "Lanrovel.SafetyController.Diagnosis",
                                                                                                       CommonResources.TabPageNameDiagnosis,
                                                                                                       1000,
                                                                                                       null);
                }

                return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] { diagnosisControllerControlDescription });
            }

            if (Utility.IsSafetyIO(context) ||
                Utility.IsSafetyIOVarient2(context))
            {
                // Both I/O kinds share this one cached description, and GetControl tells them
                // apart again from the context.
                if (diagnosisIOControlDescription == null)
                {
                    diagnosisIOControlDescription = AddInManager.CreateAddInControlDescription(this,
                                                                                               "Lanrovel.SafetyController.Diagnosis",
                                                                                               CommonResources.TabPageNameDiagnosis,
                                                                                               1000,
                                                                                               null);
                }

                return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] { diagnosisIOControlDescription });
            }

            return null;
        }

        private IAddInControlDescription diagnosisControllerControlDescription;
        private IAddInControlDescription diagnosisIOControlDescription;

        /// <summary>
        /// Builds a new control on every call and rejects null or another add-in's description. The
        /// Utility checks return false for non-devices, so a null device never reaches a
        /// constructor.
        /// </summary>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            if (controlDescription == null ||
                controlDescription.AddIn != this)
            {
                return null;
            }

            var device = context as IDevice;
            if (Utility.IsSafetyController(context))
            {
                return new DiagnosisControllerControl(controlDescription, device);
            }

            // IsSafetyIO is tested before IsSafetyIOVarient2, but their prefixes differ, so a
            // device matches at most one.
            if (Utility.IsSafetyIO(context))
            {
                return new DiagnosisIOControl(controlDescription, device);
            }

            if (Utility.IsSafetyIOVarient2(context))
            {
                return new DiagnosisIOControlVariant2(controlDescription, device);
            }

            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
        }

        #endregion

        #region IFunctionStrategyFactory member

        /// <summary>
        /// Matches the requested interface type exactly. For example, a safety controller asking
        /// for IImportDataFunctionExtension gets a DataFunctionExtension, while a safety I/O device
        /// asking for the same falls through to the identification check and then gets null. If the
        /// created object does not implement TStrategyType, the as cast yields null.
        /// </summary>
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            if (Utility.IsSafetyController(context))
            {
                if (typeof(TStrategyType) == typeof(IExportDataFunctionExtension) ||
                    typeof(TStrategyType) == typeof(IImportDataFunctionExtension))
                {
                    return new DataFunctionExtension { Context = context } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IExportErrorTextFunctionExtension))
                {
                    return new ExportErrorTextDataExtension { Context = context } as TStrategyType;
                }
            }

            if (Utility.IsSafetyIO(context) ||
                Utility.IsSafetyIOVarient2(context))
            {
                if (typeof(TStrategyType) == typeof(IExportErrorTextFunctionExtension))
                {
                    return new ExportErrorTextDataExtension { Context = context } as TStrategyType;
                }
            }

            // Applies to any context, device or not, including safety devices whose request
            // matched no branch above.
            if (typeof(TStrategyType) == typeof(IIdentificationObjectsFunctionExtension))
            {
                var identificationObjectsFunctionExtension = new IdentificationObjectsCanOpen {Context = context};
                return identificationObjectsFunctionExtension as TStrategyType;
            }

            return default(TStrategyType);
        }

        #endregion
    }

    #endregion
}
