/*
 * Exposes whether the installation is valid, plus a readable report of why it is not, for the
 * validation view to bind to. Each read of IsInstallationValid runs two checks against the
 * imported services. The first verifies the installation rooted at the base safety directory, and
 * the second checks that a safety option description was loaded. Both checks write the shared
 * validationMessages field, which ValidationMessage later formats.
 */
using System.ComponentModel.Composition;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.ValidationModule.Properties;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Lanrovel.Safety.ValidationModule.ViewModels
{
    [Export]
    public class ValidationViewModel : Observable<ValidationViewModel> 
    {
        private bool isInstallationValid = false;
        private IEnumerable<string> validationMessages = null;

        [Import]
        internal IInstallationVerification InstallationVerification { get; set; }

       [Import]
        internal ICommonSettings CommonSettings { get; set; }

        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        public bool IsInstallationValid
        {
            // The non-short-circuiting & runs both checks every time, in this order. So a missing
            // description's error replaces any installation messages: an installation failing with
            // three messages plus a null description reports only the description error.
            get { return CheckInstallation() & CheckDescription(); }
        }

        public string ValidationMessage
        {
            get
            {
                StringBuilder sb=null;
                // This re-runs both checks, so the lines formatted below come from this
                // evaluation.
                if (!IsInstallationValid)
                {
                    sb = new StringBuilder();
                    sb.AppendLine(Resources.InstallationInvalid);
                    if (validationMessages!=null)
                    {
                        sb.AppendLine();
                        foreach (var message in validationMessages)
                        {
                            sb.AppendFormat(CultureInfo.CurrentCulture,"     {0}", message);
                            sb.AppendLine();
                        }
                        sb.AppendLine();
                        sb.AppendLine(Resources.ParametersCannotBeShown);
                        sb.AppendLine();
                        sb.AppendLine(Resources.Reinstall);
                    }
                }
                // Null, not an empty string, when the installation is valid.
                return sb?.ToString();
            }
        }

        private bool CheckInstallation()
        {
            if (!CommonSettings.SkipValidation())
            {
                OperationResult isValid = InstallationVerification.IsInstallationValid(CommonSettings.BaseSafetyDirectory);
                isInstallationValid = isValid.Success;
                validationMessages = isValid.Messages;
            }
            else
            {
                // validationMessages keeps its previous value; it is only formatted when the
                // overall result is invalid.
                isInstallationValid = true;
            }
            return isInstallationValid;
        }

        private bool CheckDescription()
        {
            bool result = DescriptionManager.SafetyOptionDescription != null;
            if (!result)
            {
                validationMessages = new string[] { DescriptionManager.ErrorMessage };
            }
            return result;
        }

       
    }
}
