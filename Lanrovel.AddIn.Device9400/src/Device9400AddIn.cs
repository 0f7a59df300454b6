/*
 * Add-in that supplies the diagnosis, settings and extras tab pages for 9400 devices.
 * GetControlDescriptions decides per context which pages are offered. It creates each description
 * once and keeps it in a field. GetControl later compares the description it receives with those
 * fields by reference to build the matching control. Start-up registers the function strategy
 * factory, and released controls are disposed when they are WinForms user controls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrovel.AddIn.Device9400.Extras;
using Lanrovel.AddIn.Device9400.FunctionExtensions;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.DeviceInsertionControls;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Wpf.Integration;
using Unity;
using Lanrovel.Gui.DiagnosisControl;

namespace Lanrovel.AddIn.Device9400
{
    public class Device9400AddIn : IAddIn
    {
        private readonly EncodedTypeEquator encodedType = new EncodedTypeEquator();
        
        private IAddInControlDescription diagnosisControlDescription;
        private IAddInControlDescription settingsControlDescription;
        private IAddInControlDescription extrasControlDescription;
        private IConnectionManager connectionManager;

        /// <summary>
        /// If no connection manager has been injected yet, the getter asks SystemManager to inject
        /// services into this object and then returns the field.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return connectionManager;
            }

            set
            {
                connectionManager = value;
            }
        }

        public void StartUpAddIn()
        {
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new FunctionExtensions.FunctionStrategyFactory());
        }

        public void ShutDownAddIn()
        {
        }
       
        /// <summary>
        /// Returns null for any context that isn't recognized as a 9400 device. Diagnosis is
        /// offered whenever a list is returned. Settings is offered only for non-power-supply
        /// devices and when the "SettingsPage9400" function is added in the OEM settings. The
        /// numbers given with each description are passed to the add-in manager unchanged.
        /// </summary>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            if (!encodedType.Is9400(context)) 
            {
                return null;
            }
            var addInManager = SystemManager.GetService<Lanrovel.Services.AddInManagement.IAddInManager>();
            if (diagnosisControlDescription == null)
            {
                diagnosisControlDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.9400.Diagnosis", CommonResources.TabPageNameDiagnosis, 1000, null);
            }
            if (settingsControlDescription == null)
            {
                settingsControlDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.9400.Settings", CommonResources.TabPageNameSettings, 1200, null);
            }
            List<IAddInControlDescription> result = new List<IAddInControlDescription> { diagnosisControlDescription};
            if (!encodedType.Is9400PSModule(context) && OEMSettings.Functions.IsFunctionAdded("SettingsPage9400"))
            {
                result.Add(settingsControlDescription);
            }

            // The extras page is offered only while the context isn't online and no OEM settings
            // exist; its description is created on first need.
            if (!IsOnline(context) && !OEMSettings.HasOEMSettings)
            {
                if (extrasControlDescription == null)
                {
                    extrasControlDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.9400.Extras", CommonResources.TabPageNameExtras, 10000, null);
                }
                result.Add(extrasControlDescription);
            }

            return new ReadOnlyCollection<IAddInControlDescription>(result);
        }

        /// <summary>
        /// Descriptions are matched by reference against those cached by GetControlDescriptions, so
        /// one belonging to another add-in yields null.
        /// </summary>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            IDevice device = context as IDevice;
            if (controlDescription.AddIn != this)
            {
                return null;
            }

            if (controlDescription == diagnosisControlDescription)
            {
                // Power supply modules get their own diagnosis control and other 9400 devices get
                // the common one. The power supply test comes first.
                if (encodedType.Is9400PSModule(device))
                {
                    var diagnosisControl = new DiagnosisControl9400PowerSupply();
                    diagnosisControl.Initialize(controlDescription, device);
                    return diagnosisControl;
                }
                else if (encodedType.Is9400(device))
                {
                    var diagnosisControl = new DiagnosisControl();
                    diagnosisControl.Initialize(controlDescription, device);
                    return diagnosisControl;
                }
            }
            if (controlDescription == settingsControlDescription && !encodedType.Is9400PSModule(device))
            {
                ParameterDialogContainer container = new ParameterDialogContainer();
                // The container receives a one-element list whose root is the overview page built
                // from the device's current slot configuration.
                container.Initialize(device, controlDescription, new List<ParameterDialogDescription> { Defines.Overview(device) });
                return container;
            }

            if (controlDescription == extrasControlDescription)
            {
                return CreateExtrasControl(device);
            }

            return null;
        }

        /// <summary>
        /// A method of its own, so that the WPF types are loaded only when the extras page is opened.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private IAddInControl CreateExtrasControl(IDevice device)
        {
            // The view model wraps the device, and the control's UpdateCommunicationPath method is
            // passed to the WPF host together with the control.
            var extras9400Control = new Extras9400Control { DataContext = new Extras9400ViewModel(device) };
            return new WpfHostAddInControl(extrasControlDescription, extras9400Control, extras9400Control.UpdateCommunicationPath, null);
        }

        /// <summary>
        /// Only controls that are WinForms user controls are disposed; anything else is left alone.
        /// </summary>
        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            UserControl control = addInControl as UserControl;
            if (control != null)
            {
                control.Dispose();
            }
        }
        
        /// <summary>
        /// A context that isn't a device counts as offline. Any connection state other than Offline
        /// counts as online.
        /// </summary>
        private bool IsOnline(object context)
        {
            var device = context as IDevice;
            if (device != null)
            {
                if (ConnectionManager.GetConnectionState(device) != ConnectionState.Offline)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
