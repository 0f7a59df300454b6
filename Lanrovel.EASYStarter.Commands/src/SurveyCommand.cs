/*
 * Offers a survey link to the user. IsVisible decides whether the survey is offered at all, and
 * Execute repeats that check because CanExecute always returns true. A non-blank URL from the
 * survey form is opened, and a per-user flag is then stored in the configuration service.
 */
using System;
using System.Diagnostics;
using Lanrovel.EASYStarter.Gui;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.WpfDialogService;

namespace Lanrovel.EASYStarter.Commands
{
    public class SurveyCommand : CommandBase
    {
        /// <summary>
        /// Static, so every instance shares the one service resolved on first access through the
        /// Configuration property.
        /// </summary>
        static IConfiguration configuration;

        private static IConfiguration Configuration
        {
            get { return configuration ?? (configuration = SystemManager.GetService<IConfiguration>()); }
        }

        public override string Text
        {
            get { return Properties.Resources.Survey; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.SurveyTooltip; }
        }

        private const string DoNotAskForSurvey = "DoNotAskForSurvey";
        public override void Execute(object parameter)
        {
            // Guards against calls made while the command is hidden, since CanExecute always
            // allows execution.
            if (!IsVisible)
            {
                return;
            }

            using (var surveyForm = new SurveyForm())
            {
                var surveyUrl = surveyForm.ShowSurveyForm(LicenseManager.GetLicenseType(LicenseManager.ReadLicense()), true);
                // A blank URL leaves both the process launch and the stored setting untouched.
                if (!string.IsNullOrWhiteSpace(surveyUrl))
                {
                    Process.Start(surveyUrl);
                    Configuration.SetValue(StorageOption.LocalUser, DoNotAskForSurvey, true);
                }
            }
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override bool IsVisible
        {
            get
            {
                var result = false;
                // Visible only without OEM settings, up to a fixed cutoff date, and when the
                // AskForSurvey setting is true. If Configuration is null, the result counts as
                // false.
                if (!OEMSettings.HasOEMSettings &&
                    DateTime.Now <= new DateTime(2021, 5, 1))
                {
                    if ((Configuration?.GetValue("AskForSurvey", false) ?? false))
                        result = true;
                }

                return result;
            }
        }
    }
}
