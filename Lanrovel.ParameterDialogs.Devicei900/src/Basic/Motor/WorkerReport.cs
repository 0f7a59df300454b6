using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Motor;
using DorsaVo;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
    #region Using Directives

    #endregion

    #region WorkerReport

    /// <summary>
    /// Class containing global data for use case logging.
    /// </summary>
    internal class WorkerReport
    {
        #region Fields

        private string currentMainStep;

        private string currentSubStep;

        /// <summary>
        /// A string builder used to put together report text.
        /// </summary>
        private readonly StringBuilder rtfStringBuilder;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkerReport"/> class.
        /// </summary>
        internal WorkerReport(IMotorCommissioning motorCommissioning, IMotorDescription motorDescription, LXDDevice lxdDevice, string deviceDisplayName)
        {
            this.rtfStringBuilder = new StringBuilder();

            // Opens the RTF document and its font table as the first content, so every later line
            // lands inside this group. No closing brace is ever appended, so whoever reads
            // RtfStringBuilderText gets the text with the group still open.
            this.ReportRtfLine(@"{\rtf1{\fonttbl{\f0\fswiss\fcharset0 Microsoft Sans Serif;}}");
            // Tab stops are in twips. The stops at 300, 1400, 6700 and 7700 line up the id,
            // display name, value and unit columns written by ReportParameterWithValue. \fs17 is
            // in half points, so 8.5 pt.
            this.ReportRtfLine(@"\tx300\tx1400\tx6700\tx7700\f0\fs17\sl220");

            this.UseCaseResult = UseCaseResult.Undefined;
            this.MotorDescription = motorDescription;
            this.CalculationDllFileVersionInfo = GetCalculationDllInfo();
            this.MotorStrategyAssembly = motorCommissioning.GetType().Assembly;
            this.LxdDevice = lxdDevice;
            this.DeviceDisplayName = deviceDisplayName;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Report a string together with corrent / incorrect parameter values as a new line - occurs usually from read parameter values.
        /// </summary>
        /// <param name="format">String format.</param>
        /// <param name="args">Parameters.</param>
        internal void ReportRtfLine(string format, params object[] args)
        {
            // When params receives a single null it arrives as a null array. Formatting with an
            // empty array still resolves escaped braces ("{{" becomes "{"), while any "{0}"
            // placeholder throws FormatException.
            if (args == null)
            {
                this.rtfStringBuilder.AppendLine(string.Format(CultureSettings.RegionalSettings, format, Enumerable.Empty<object>().ToArray()));
            }
            else
            {
                // Placeholders use the culture in CultureSettings.RegionalSettings, so decimal
                // separators in values follow that setting.
                this.rtfStringBuilder.AppendLine(string.Format(CultureSettings.RegionalSettings, format, args));
            }
        }

        /// <summary>
        /// Report parameter with its value as a new line - occurs usually from write parameter values.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="parameterValue">Parameter value</param>
        internal void ReportParameterWithValue(IParameter parameter, IParameterValue parameterValue)
        {
            // Without a unit the fourth column is left out entirely, so the line ends right after
            // the value instead of ending in an empty tab.
            if (string.IsNullOrEmpty(parameter.Unit))
            {
                // Will not put units into final text.
                this.ReportRtfLine(@"\par\tab {0}\tab {1}\tab {2}", parameter.Id, WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName), WizardFunctionLibrary.GetEscapedUnicode(parameterValue.ValueText));
            }
            else
            {
                // Display name, value text and unit are passed through GetEscapedUnicode before
                // they go into the RTF text, so braces, backslashes and non-ASCII characters in
                // them stay plain text.
                this.ReportRtfLine(@"\par\tab {0}\tab {1}\tab {2}\tab {3}", parameter.Id, WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName), WizardFunctionLibrary.GetEscapedUnicode(parameterValue.ValueText), WizardFunctionLibrary.GetEscapedUnicode(parameter.Unit));
            }
        }

        /// <summary>
        /// Interrupt process.
        /// </summary>
        /// <param name="abortMessage">Abort message.</param>
        internal void Abort(string abortMessage)
        {
            // The message starts two paragraphs down in bold, and \b0 turns bold off again so
            // later lines are not bold.
            this.ReportRtfLine(@"\par\par\b {0}\b0", abortMessage);
            // Set after the message is written, so the report always holds the reason before the
            // result changes.
            this.UseCaseResult = UseCaseResult.Aborted;
        }

        /// <summary>
        /// Report a string as a new line - occurs usually from read parameter values.
        /// </summary>
        /// <param name="simpleString">Simple string.</param>
        internal void ReportRtfLine(string simpleString)
        {
            this.rtfStringBuilder.AppendLine(simpleString);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the entry assembly's directory cannot be found or the calculation DLL
        /// is not next to it. Callers of CalculationDllFileVersionInfo must handle null.
        /// </summary>
        private static FileVersionInfo GetCalculationDllInfo()
        {
            // GetEntryAssembly returns null when called from unmanaged code, and then .Location
            // throws.
            var enterDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (enterDir == null)
            {
                return null;
            }
            
            var disFile = Path.Combine(enterDir, "Device.i900.Calculations.dll");
            if (!File.Exists(disFile))
            {
                return null;
            }
            
            return FileVersionInfo.GetVersionInfo(disFile);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets CurrentStepInformation.
        /// Union of information about current main and current sub step.
        /// </summary>
        internal string CurrentStepInformation => this.CurrentMainStep + @" : " + this.CurrentSubStep;

        /// <summary>
        /// Gets or sets CurrentMainStep.
        /// </summary>
        internal string CurrentMainStep
        {
            get
            {
                return this.currentMainStep;
            }

            set
            {
                // The first main step gets no leading paragraph breaks. Every later one is
                // separated from the step before it by a blank line. This check reads the old
                // value, so it has to run before the assignment below.
                if (string.IsNullOrEmpty(this.currentMainStep))
                {
                    this.ReportRtfLine(@"\ul {0}\ul0\par", value);
                }
                else
                {
                    this.ReportRtfLine(@"\par\par\ul {0}\ul0\par", value);
                }

                this.currentMainStep = value;
            }
        }

        /// <summary>
        /// Gets or sets CurrentSubStep.
        /// </summary>
        internal string CurrentSubStep
        {
            get
            {
                return this.currentSubStep;
            }

            set
            {
                // Unlike CurrentMainStep, the value is stored before it is written, and every sub
                // step starts a new paragraph.
                this.currentSubStep = value;
                this.ReportRtfLine(@"\par {0}", value);
            }
        }

        /// <summary>
        /// Gets RtfStringBuilderText.
        /// </summary>
        internal string RtfStringBuilderText => this.rtfStringBuilder.ToString();

        /// <summary>
        /// Gets a value indicating whether ParameterValuesCorrected.
        /// </summary>
        internal bool ParameterValuesCorrected { get; set; }

        /// <summary>
        /// Gets UseCaseResult
        /// </summary>
        internal UseCaseResult UseCaseResult;

        internal IMotorDescription MotorDescription;
        
        internal FileVersionInfo CalculationDllFileVersionInfo;

        /// <summary>
        /// Gets or sets MotorStrategyAssembly
        /// </summary>
        internal Assembly MotorStrategyAssembly;

        internal LXDDevice LxdDevice;
        internal string DeviceDisplayName;
        #endregion
    }

    #endregion
}
