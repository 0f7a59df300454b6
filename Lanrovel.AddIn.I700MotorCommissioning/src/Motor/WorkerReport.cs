/*
 * Builds an RTF text report of a motor commissioning run in one StringBuilder and keeps references
 * to the data the run uses. The constructor writes the RTF header and sets the result to
 * Undefined. Callers then set CurrentMainStep and CurrentSubStep, each of which appends a heading,
 * and add rows through ReportParameterWithValue or ReportRtfLine. Abort appends a bold message and
 * marks the result Aborted. RtfStringBuilderText returns everything appended so far.
 */
namespace Lanrovel.AddIn.I700MotorCommissioning.Motor
{
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using DorsaVo;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Motor;
    using Lanrovel.Model.Parameter;
    using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
    using Lanrovel.Strategies.Motor;
    
    // IntDbFilter: No internationalization of texts required for report
    #pragma warning disable P1300

    internal class WorkerReport
    {
        // Information about last main step and sub step.
        private string currentMainStep;
        private string currentSubStep;

        // The string builder for the whole report.
        readonly private StringBuilder rtfStringBuilder;

        internal UseCaseResult UseCaseResult;   // public properties are not allowed in unsealed class and therefore fields are used here

        // References to data accessed during worker run
        internal IMotorDescription            MotorDescription;            // Needed to determine the kind of motor.
        internal FileVersionInfo              CalculationDllFileVersionInfo; 
        internal Assembly                     MotorStrategyAssembly;       // Needed to calculate the checksum of the motor strategy DLL.
        internal LXDDevice                    LxdDevice;                   // Needed to get the firmware version.
        // ...or no reference to data needed...
        internal string                       DeviceDisplayName;

        internal WorkerReport(IMotorCommissioning motorCommissioning, IMotorDescription motorDescription, LXDDevice lxdDevice, string deviceDisplayName)
        {
            rtfStringBuilder = new StringBuilder();
            // The header contains literal braces, so it goes through the single-string overload,
            // which appends verbatim; the format overload would read the braces as placeholders.
            ReportRtfLine(@"{\rtf1{\fonttbl{\f0\fswiss\fcharset0 Microsoft Sans Serif;}}");
            // Tab stops at 300, 1400, 6700 and 7700 twips line up the tab-separated columns
            // written by ReportParameterWithValue; \fs17 sets an 8.5 pt font (half-points) and
            // \sl220 sets the line spacing.
            ReportRtfLine(@"\tx300\tx1400\tx6700\tx7700\f0\fs17\sl220");

            UseCaseResult = UseCaseResult.Undefined;

            MotorDescription = motorDescription;
            CalculationDllFileVersionInfo = GetCalculationDllInfo();
            MotorStrategyAssembly = motorCommissioning.GetType().Assembly;
            LxdDevice = lxdDevice;
            DeviceDisplayName = deviceDisplayName;
        }

        internal void ReportRtfLine(string format, params object[] args)
        {
            // Text passed here is always run through string.Format, so any literal RTF brace must
            // be written doubled, even when args is null.
            if (args == null)
            {
                rtfStringBuilder.AppendLine(string.Format(CultureSettings.RegionalSettings, format));
            }
            else
            {
                rtfStringBuilder.AppendLine(string.Format(CultureSettings.RegionalSettings, format, args));
            }
        }

        internal void ReportParameterWithValue(IParameter parameter, IParameterValue parameterValue)
        {
            // The unit column is written only when a unit exists, so a unitless row ends after its
            // value. The parameter id goes in as is, while the name, value text and unit are
            // escaped first.
            if (string.IsNullOrEmpty(parameter.Unit))
            {
                ReportRtfLine(@"\par\tab {0}\tab {1}\tab {2}", parameter.Id, WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName), WizardFunctionLibrary.GetEscapedUnicode(parameterValue.ValueText));
            }
            else
            {
                ReportRtfLine(@"\par\tab {0}\tab {1}\tab {2}\tab {3}", parameter.Id, WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName), WizardFunctionLibrary.GetEscapedUnicode(parameterValue.ValueText), WizardFunctionLibrary.GetEscapedUnicode(parameter.Unit));
            }
        }

        internal void Abort(string abortMessage)
        {
            ReportRtfLine(@"\par\par\b {0}\b0", abortMessage);
            // UseCaseResult keeps Undefined until Abort or other code sets it.
            UseCaseResult = UseCaseResult.Aborted;
        }

        internal void ReportRtfLine(string simpleString)
        {
            rtfStringBuilder.AppendLine(simpleString);
        }

        internal string CurrentStepInformation
        {
            get
            {
                return CurrentMainStep + " : " + CurrentSubStep;
            }
        }

        internal string CurrentMainStep
        {
            get
            {
                return currentMainStep;
            }
            set
            {
                // A new main step starts a new section. Therefor we skip row first and separate from previous content.
                if (string.IsNullOrEmpty(currentMainStep))
                {
                    ReportRtfLine(@"\ul {0}\ul0\par", value);
                }
                else
                {
                    ReportRtfLine(@"\par\par\ul {0}\ul0\par", value);
                }

                currentMainStep = value;
            }
        }

        internal string CurrentSubStep
        {
            get
            {
                return currentSubStep;
            }
            set
            {
                currentSubStep = value;
                // The sub step text goes into the RTF unescaped.
                ReportRtfLine(@"\par {0}", value);
            }
        }

        internal string RtfStringBuilderText
        {
            get
            {
                return rtfStringBuilder.ToString();
            }
        }

        internal bool ParameterValuesCorrected { get; set; }

        private static FileVersionInfo GetCalculationDllInfo()
        {
            string folderPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (folderPath == null)
            {
                // Path.GetDirectoryName returns null for a root path.
                return null;   // Should not happen, but unexpected is always possible.
            }

            string calculationDllPath = Path.Combine(folderPath, "Device.i700.Calculations.dll");
            if (!File.Exists(calculationDllPath))
            {
                // When the DLL is missing beside the entry assembly, CalculationDllFileVersionInfo
                // stays null, so readers must handle null.
                return null;
            }

            return FileVersionInfo.GetVersionInfo(calculationDllPath);
        }
    }
}
