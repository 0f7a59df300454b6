/*
 * Connects the i700 add-in to the host. StartUpAddIn registers two function strategy factories,
 * one of which is handed the IsI700 check. For an i700 context, GetControlDescriptions offers a
 * single diagnosis tab whose description is created once and cached. GetControl returns a new
 * DiagnosisControl only when given that same cached description. ReleaseAddInControl disposes
 * controls that are WinForms user controls.
 */
using Lanrovel.AddIn.DeviceI700.FunctionExtensions;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.AddIn.DeviceI700Base;

namespace Lanrovel.AddIn.DeviceI700
{
    public class Devicei700AddIn : IAddIn
    {
        private readonly I700EncodedTypeEquator i700EncodedType = new I700EncodedTypeEquator();

        private IAddInControlDescription diagnosisControlDescription;

        public void StartUpAddIn()
        {
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new FunctionStrategyFactory());
            // The IsI700 method group is passed rather than a result, so the factory can test
            // contexts itself when it needs to.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new I700MotorCommissioning.FunctionExtensions.FunctionStrategyFactory(i700EncodedType.IsI700));
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            if (i700EncodedType.IsI700(context))
            {
                IAddInManager addInManager = SystemManager.GetService<IAddInManager>();

                // The description is created on the first i700 request and reused after that,
                // because GetControl matches descriptions by reference against this field.
                // Recreating it on each call would make earlier-issued descriptions fail that
                // match.
                if (this.diagnosisControlDescription == null)
                {
                    this.diagnosisControlDescription = addInManager.CreateAddInControlDescription(
                             this,
                             "Lanrovel.i700.Diagnosis",
                             CommonResources.TabPageNameDiagnosis,
                             1000,
                             null);
                }

                return new ReadOnlyCollection<IAddInControlDescription>(new[]
                {
                    this.diagnosisControlDescription,
                });
            }
            else
            {
                return null;
            }
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Missing descriptions and descriptions belonging to other add-ins are rejected before
            // any device check.
            if (controlDescription == null || controlDescription.AddIn != this)
            {
                return null;
            }

            var device = context as IDevice;

            if (i700EncodedType.IsI700(context))
            {
                if (controlDescription == this.diagnosisControlDescription)
                {
                    var diagnosisControl = new DiagnosisControl();
                    diagnosisControl.Initialize(controlDescription, device, i700EncodedType.IsDoubleAxis(device));
                    return diagnosisControl;
                }
            }

            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Controls that are not UserControls are left untouched.
            var addInUserControl = addInControl as System.Windows.Forms.UserControl;

            if (addInUserControl != null)
            {
                addInUserControl.Dispose();
            }
        }
    }
}
