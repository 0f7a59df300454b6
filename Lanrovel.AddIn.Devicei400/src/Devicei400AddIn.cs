using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.Devicei400.FunctionExtensions;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.DiagnosticDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lanrovel.FunctionStrategies.Device;

namespace Lanrovel.AddIn.Devicei400
{
    /// <summary>
    /// Add-in class, is loaded on startup by the <see cref="IAddInManager"/>-Service.
    /// </summary>
    public class Devicei400AddIn : IAddIn
    {
        /// <summary>
        /// Number of favorite entries that should be handled.
        /// </summary>
        public const int NumberOfFavoriteEntries = 50;
        
        /// <summary>
        /// Check if the diagnosis tab page has been generated to be used by GetControlDescriptions
        /// </summary>
        IAddInControlDescription diagnosisControlDescription;
        /// <summary>
        /// Check if the Settings tab page has been generated to be used by GetControlDescriptions.       
        /// </summary>
        IAddInControlDescription settingsControlDescription;

		/// <summary>
		/// Gets or sets the add-in manager. This service is needed to create add-in control descriptions in <see cref="GetControlDescriptions(object)"/>.
		/// </summary>
		/// <value>
		/// The add-in manager.
		/// </value>
		[Unity.Dependency]
        public IAddInManager AddInManager { get; set; }

		/// <summary>
		/// Gets called by the <see cref="IAddInManager"/>-Service after instantiation of the <see cref="Devicei400AddIn"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
        public void StartUpAddIn()
        {
            // Injection runs before anything else so that AddInManager is set by the time
            // GetControlDescriptions uses it; without it that call would fail on a null manager.
            SystemManager.InjectServices(this);
            // Registering the factory here makes the host ask it for function strategies for every
            // context; the factory itself returns null for anything that is not an i400.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new FunctionStrategyFactory());
        }

		/// <summary>
		/// Called by the <see cref="IAddInManager" />-Service on shutdown of the <see cref="IAddIn" />.
		/// </summary>
		public void ShutDownAddIn()
		{
		}

		/// <summary>
		/// Gets called by the <see cref="IAddInManager"/>-Service to create the <see cref="IAddInControlDescription"/>s which are then used by the <see cref="IAddInManager"/> to gather the specific <see cref="IAddInControl"/>s for an <see cref="IDevice"/> (f.e. in <see cref="Lanrovel.Gui.ParameterDialogs.ParameterDialogContainer"/>).
		/// </summary>
		/// <param name="context">The context in which the <see cref="IAddInControlDescription"/>s should be retrieved (should be an <see cref="IDevice"/>).</param>
		/// <returns>
		/// A <see cref="ReadOnlyCollection{T}"/> of <see cref="IAddInControlDescription"/>s which should be available to create <see cref="IAddInControl"/>s.
		/// </returns>
		public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            // Non-i400 contexts get null rather than an empty collection, so this add-in
            // contributes no tabs for other devices.
            if (!I400EncodedTypeEquator.Isi400(context))
            {
                return null;
            }

            // Descriptions are created once and cached, because GetControl matches on reference
            // equality with these exact instances; creating new ones per call would make
            // GetControl return null.
            if (this.diagnosisControlDescription == null)
            {
                // 1000 and 1200 place the diagnosis tab before the settings tab in the ordering
                // used by the add-in manager.
                this.diagnosisControlDescription = this.AddInManager.CreateAddInControlDescription(
                    this,
                    "Lanrovel.i400.Diagnosis",
                    CommonResources.TabPageNameDiagnosis,
                    1000,
                    null);
            }
            
            if (this.settingsControlDescription == null)
            {
                this.settingsControlDescription = this.AddInManager.CreateAddInControlDescription(
                    this,
                    "Lanrovel.i400.Settings",
                    CommonResources.TabPageNameSettings,
                    1200,
                    null);
            }

            // The collection always holds both descriptions, diagnosis first, for every i400
            // device.
            return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[]
                                                                        {
                                                                            this.diagnosisControlDescription, 
                                                                            this.settingsControlDescription
                                                                        });
        }
        
        /// <summary>
        /// Gets a <see cref="IAddInControl"/> defined by a <see cref="IAddInControlDescription"/> for the current add-in.
        /// </summary>
        /// <param name="controlDescription">The <see cref="IAddInControlDescription"/> which defines which <see cref="IAddInControl"/> should be get.</param>
        /// <param name="context">The context where the element is used.</param>
        /// <returns>
        /// A new instance of a <see cref="IAddInControl"/> for the given description, or <c>null</c> if the description is not known.
        /// </returns>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Descriptions created by another add-in are ignored, so only the two cached ones are
            // handled here.
            if (controlDescription == null || controlDescription.AddIn != this)
            {
               return null;
            }

            var device = context as IDevice;

            // The device check runs after the cast so that a null or non-i400 context never
            // reaches the control initialisers.
            if (!I400EncodedTypeEquator.Isi400(context))
            {
                return null;
            }

            // Comparison is by reference against the cached fields, not by name.
            if (controlDescription == this.diagnosisControlDescription)
            {
                var diagnosisControl = new DiagnosisControl();
                diagnosisControl.Initialize(controlDescription, device);
                return diagnosisControl;
            }
            if (controlDescription == this.settingsControlDescription)
            {
                var settingsControl = new ParameterDialogContainer();
                // The settings tab shows only the actuating speed overview dialog.
                settingsControl.Initialize(device, controlDescription, new List<ParameterDialogDescription>
                {
                    Defines.ActuatingSpeedOverview(device)
                });
                return settingsControl;
            }
            
            return null;
        }
        /// <summary>
        /// Gets called by the <see cref="IAddInManager"/> and should release all resources and references of the given <see cref="IAddInControl" />.
        /// </summary>
        /// <param name="addInControl">The <see cref="IAddInControl" /> which should get released.</param>
        public void ReleaseAddInControl(IAddInControl addInControl)
        {         
            // Any control that is not a UserControl is not disposed here; the null-conditional
            // call makes a null argument a no-op.
            var control = addInControl as UserControl;
            control?.Dispose();
        }

    }
}
