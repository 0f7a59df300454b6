/*
 * Connects a device add-in to the host. On startup it registers a function strategy factory. For
 * contexts that C500EncodedTypeEquator.Isc550 accepts, it offers a diagnosis tab and a settings
 * tab and builds their controls. GetControl matches descriptions by reference against the two
 * fields that GetControlDescriptions fills on first use, so it returns controls only after that
 * method has run on the same instance. The two description manager properties ask SystemManager to
 * inject services when they are read while still unset.
 */
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.Devicec500.FunctionStrategy;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.ParameterDialogs.Devicec500;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Unity;
using System;
using System.Windows.Forms;


namespace Lanrovel.AddIn.Devicec500
{
    public class Devicec500AddIn : IAddIn
    {

        /// <summary>
        /// Cached descriptions. They are never recreated once set, so references handed out earlier
        /// stay equal to these fields in GetControl.
        /// </summary>
        private IAddInControlDescription diagnosisControlDescriptionController;
        private IAddInControlDescription settingsControlDescription;

        public const int NumberOfFavoriteEntries = 50;
        public const int NumberOfFavoriteEntriesInMonitorWindow = 8;


        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // While the field is null, each read calls InjectServices, which is expected to
                // fill the [Dependency] properties through their setters. The field is then
                // returned as it stands.
                if (descriptionManager == null)
                    SystemManager.InjectServices(this);
                return descriptionManager;
            }
            set
            {
                descriptionManager = value;
            }
        }
        private IDescriptionManager descriptionManager;

        [Dependency]
        [CLSCompliant(false)]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (lxdDescriptionManager == null)
                    SystemManager.InjectServices(this);
                return lxdDescriptionManager;
            }
            set
            {
                lxdDescriptionManager = value;
            }
        }
        private ILxdDescriptionManager lxdDescriptionManager;


        public void StartUpAddIn()
        {
            // Runs once when the host starts the add-in, so the strategy manager can use this
            // add-in's factory.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new FunctionStrategyFactory());
        }

        public void ShutDownAddIn()
        {
            /* no operation*/
        }



        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            /* this method is called to get all control descriptions for the current context object */
            if (C500EncodedTypeEquator.Isc550(context))
            {
                /* The add-in control descriptions are created once and saved as instance variables 
                * to ensure the same instance is always used. */
                IAddInManager addInManager = SystemManager.GetService<IAddInManager>();

                if (diagnosisControlDescriptionController == null)
                {
                    // The null checks mean each description is created only on the first matching
                    // call; later calls for any c550 context return the same two objects.
                    diagnosisControlDescriptionController = addInManager.CreateAddInControlDescription(this, "Lanrovel.c550.DiagnosisContoller", CommonResources.TabPageNameDiagnosis, 1000, null);
                }
                if (settingsControlDescription == null)
                {
                    settingsControlDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.c550.Settings", CommonResources.TabPageNameSettings, 1200, null);
                }

                // The order is fixed, with diagnosis first and settings second.
                return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] { diagnosisControlDescriptionController, settingsControlDescription });
            }

            // Any other context gets null, not an empty collection.
            return null;
        }


        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            /* This method is called for each time a add-in control should be shown in the Engineering*/
            if (controlDescription == null) return null;
            // Descriptions owned by another add-in are rejected before any device check.
            if (controlDescription.AddIn != this) return null;
            // A context that is not an IDevice becomes null here and is passed to Isc550 as it is.
            IDevice device = context as IDevice;

            if (C500EncodedTypeEquator.Isc550(device))
            {
                if (controlDescription == diagnosisControlDescriptionController)
                {
                    // Each call builds a new control, so several can exist for one description.
                    // Each one is disposed when it is passed to ReleaseAddInControl.
                    DiagnosisControl diagnosisControl = new DiagnosisControl();
                    diagnosisControl.Initialize(controlDescription, device);
                    return diagnosisControl;
                }
                else if (controlDescription == settingsControlDescription)
                {
                    ParameterDialogContainer settingsControl = new ParameterDialogContainer();
                    // The settings page content comes from Defines.SettingsOverview for this
                    // particular device.
                    settingsControl.Initialize(device, controlDescription, new Defines().SettingsOverview(device));
                    return settingsControl;
                }

            }
            // Reached when the device check fails or the description is neither of the cached
            // ones.
            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            /* This method disposes the add-in control when it is released. */
            UserControl addInCtrl = addInControl as UserControl;
            // Controls that are not UserControls are not disposed here.
            if (addInCtrl != null) addInCtrl.Dispose();
        }
    }

}
