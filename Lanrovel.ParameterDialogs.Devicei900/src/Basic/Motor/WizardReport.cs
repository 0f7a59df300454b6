using System;
using System.Text;
using Lanrovel.Engineering;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
	/// <summary>
	/// Builds one RTF document step by step. Text handed to the Report methods is copied in
	/// unescaped, so backslashes and braces in it act as RTF syntax; callers escape beforehand
	/// where needed.
	/// </summary>
	internal class WizardReport
	{
		[System.Flags]
		internal enum ReportLineFormat : short
		{
			/// <summary>
			/// Powers of two so flags combine, e.g. Bold | Underlined = 5.
			/// </summary>
			Bold = 1,
			Italic = 2,
			Underlined = 4,
			// The ixxx motor calibration wizard's name for a line it stresses.
			Warning = Bold
		}
		/// <summary>
		/// Stays Undefined after construction and after each new step until FinishStep, Abort or
		/// ReportUserAbortRequest sets it.
		/// </summary>
		internal WizardReportResult RecentStepResult;

		private bool isFirstStep = true;
		internal WizardReport(System.Globalization.CultureInfo currentCulture, uint tabPos1, uint tabPos2, uint tabPos3, uint tabPos4)
		{
			this.CurrentCulture = currentCulture;
			this.rtfStringBuilder = new StringBuilder();
			this.rtfStringBuilder.AppendLine(@"{\rtf1{\fonttbl{\f0\fswiss\fcharset0 Microsoft Sans Serif;}}");
			// Tab stops are formatted invariantly so the digits of the RTF control words never
			// follow a regional format; \fs17 means 8.5 pt, as RTF counts font size in half
			// points.
			this.rtfStringBuilder.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, @"\tx{0}\tx{1}\tx{2}\tx{3}\f0\fs17\sl220", tabPos1, tabPos2, tabPos3, tabPos4));
			this.RecentStepResult = WizardReportResult.Undefined;
			this.RecentStepErrorsCount = 0;
			this.OverallErrorsCount = 0;
		}

		private void ReportNewStep(int stepIndex, string stepText)
		{
			this.ActiveStepIndex = stepIndex;
			this.ActiveStepText = stepText;

			// Only the per-step state is reset; OverallErrorsCount keeps counting across steps.
			this.RecentStepResult = WizardReportResult.Undefined;
			this.RecentStepErrorsCount = 0;

			this.ReportRtfLine(@"\ul {0}\ul0\par\par", this.ActiveStepText);
		}

		/// <summary>
		/// Reports the beginning of a new step.
		/// </summary>
		internal void ReportNewStep(string stepText)
		{
			// The first step keeps the starting index 0 and every later step adds one, so three
			// calls give steps 0, 1 and 2.
			if (this.isFirstStep)
			{
				this.ReportNewStep(this.ActiveStepIndex, stepText);
			}
			else
			{
				this.ReportNewStep(this.ActiveStepIndex + 1, stepText);
			}
			this.isFirstStep = false;
		}

		internal void FinishStep(WizardReportResult result)
		{
			this.ReportLine(string.Empty);

			this.RecentStepResult = result;
		}

		internal void ReportLine(string line)
		{
			this.rtfStringBuilder.AppendLine(string.IsNullOrEmpty(line) ? string.Format(Lanrovel.Engineering.CultureSettings.RegionalSettings, @"\par") : string.Format(Lanrovel.Engineering.CultureSettings.RegionalSettings, @"{0}\par ", line));
		}

		internal void ReportLine(string line, ReportLineFormat lineFormat)
		{
			string resultLine = string.IsNullOrEmpty(line) ? @"\par" : line + @"\par";
			if ((lineFormat & ReportLineFormat.Bold) != 0)
			{
				resultLine = @"\b " + resultLine + @"\b0";
			}
			if ((lineFormat & ReportLineFormat.Italic) != 0)
			{
				resultLine = @"\i " + resultLine + @"\i0";
			}
			if ((lineFormat & ReportLineFormat.Underlined) != 0)
			{
				resultLine = @"\ul " + resultLine + @"\ul0";
			}

			this.rtfStringBuilder.AppendLine(resultLine);
		}

		/// <summary>
		/// One call counts as one error however many arguments it has; each argument becomes its
		/// own bold line.
		/// </summary>
		internal void ReportError(params object[] args)
		{
			this.RecentStepErrorsCount++;
			this.OverallErrorsCount++;
			foreach (object arg in args)
			{
				this.ReportRtfLine(@"\b {0}\b0\par", arg);
			}
		}
		internal void ReportErrorAndAbort(params object[] args)
		{
			this.RecentStepErrorsCount++;
			this.OverallErrorsCount++;
			// Every argument but the last is printed as an error line; the last one is passed to
			// Abort, and with no arguments the abort text is empty.
			for (int i = 0; i < args.Length - 1; ++i)
			{
				this.ReportRtfLine(@"\b {0}\b0\par", args[i]);
			}

			// The last one is expected to consist of the entire abortion reason:
			this.Abort(args.Length > 0 ? args[args.Length - 1].ToString() : null);
		}

		internal void Abort(string text)
		{
			if (text == null)
			{
				text = string.Empty;
			}

			this.ReportRtfLine(@"\b {0}\b0\par\par", text);
			// AbortedAfterErrors is never reset in this class, so once set it stays true for the
			// rest of the report.
			this.RecentStepResult = WizardReportResult.AbortedAfterErrors;

			this.AbortedAfterErrors = true;
		}

		internal void FinishReport(string text)
		{
			this.ReportRtfLine("{0}: {1}\\par", Resource.Summary, text);
		}

		/// <summary>
		/// Adds a line to the current step report.
		/// Format: "[startText] \tab [Code[99999]]      \tab [DisplayName]      \tab [ValueText]      \tab [Unit]"
		/// Of course the first tab and all following elements are hidden if not available.
		/// </summary>
		internal void ReportParameterAccess(string startText, Model.Parameter.IParameter parameter, Model.Parameter.IParameterValue parameterValue)
		{
			if (startText == null)
			{
				startText = string.Empty;
			}

			// Is parameter a CodeParameter or IndexedParameter?
			string textCode = null;
			// The code text is taken from IndexText, then CodeText, then the parameter Id,
			// whichever is first non-null.
			Model.Parameter.IIndexParameter indexParameter = parameter as Model.Parameter.IIndexParameter;
			if (indexParameter != null)
			{
				textCode = indexParameter.IndexText;
			}

			// Or is is even a CodeParameter?
			if (textCode == null)
			{
				Model.Parameter.ICodeParameter codeParameter = parameter as Model.Parameter.ICodeParameter;
				if (codeParameter != null)
				{
					textCode = codeParameter.CodeText;
				}
			}
			// If both attempts failed, take an ID instead of an index.
			if (textCode == null)
			{
				textCode = parameter.Id.ToString();
			}

			// Without a value only code and name are written; the unit column appears only when a
			// unit exists, escaped so non-ASCII characters survive in RTF.
			if (parameterValue == null)
			{
				this.ReportRtfLine(@"{0}\tab {1}\tab {2}\par", startText, textCode, WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName));
				return;
			}

			if (string.IsNullOrEmpty(parameter.Unit))
			{
				this.ReportRtfLine(@"{0}\tab {1}\tab {2}\tab {3}\par", startText, textCode, WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName), WizardFunctionLibrary.GetEscapedUnicode(parameterValue.ValueText));
				return;
			}

			this.ReportRtfLine(@"{0}\tab {1}\tab {2}\tab {3}\tab {4}\par", startText, textCode, WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName), WizardFunctionLibrary.GetEscapedUnicode(parameterValue.ValueText), WizardFunctionLibrary.GetEscapedUnicode(parameter.Unit));
		}

		internal void ReportFailedParameterSetting(Model.Parameter.ParameterId parameterId, Model.Parameter.IParameter parameter, IResult<object, Model.Parameter.IParameterValue> parameterValue)
		{
			string parameterCode = string.Empty;
			if (null != parameterId)
			{
				parameterCode = parameterId.IdString;
			}

			string parameterName = string.Empty;
			if (parameter != null)
			{
				parameterName = WizardFunctionLibrary.GetEscapedUnicode(parameter.DisplayName);
			}

			string textValue = string.Empty;
			string text = parameterValue.ContextObject as string;
			if (text != null)
			{
				textValue = text;
			}
			// A value from ResultObject overrides the text given in ContextObject; if neither
			// exists the value column stays empty.
			if (parameterValue.ResultObject != null && parameterValue.ResultObject.Value != null)
			{
				textValue = WizardFunctionLibrary.GetEscapedUnicode(parameterValue.ResultObject.ValueText);
			}

			string unit = string.Empty;
			if (parameter != null && !string.IsNullOrEmpty(parameter.Unit))
			{
				unit = WizardFunctionLibrary.GetEscapedUnicode(parameter.Unit);
			}

			this.ReportLine(string.Format(this.CurrentCulture, @"\tab\b {0}\tab {1}\tab {2}\tab {3}\b0", parameterCode, parameterName, textValue, unit));
			// Goes through ReportError, so a failed setting increments both error counters.
			this.ReportError(string.Format(this.CurrentCulture, @"\tab\tab {0}\tab {1}", Resource.InvalidParameterValue, parameterValue.ErrorObject));
		}

		/// <summary>
		/// Inserts the given line to the RTF.
		/// </summary>
		private void ReportRtfLine(string format, params object[] args)
		{
			if (args == null || args.Length == 0)
			{
				this.rtfStringBuilder.AppendLine(string.Format(Lanrovel.Engineering.CultureSettings.RegionalSettings, format));
				return;
			}

			this.rtfStringBuilder.AppendLine(string.Format(Lanrovel.Engineering.CultureSettings.RegionalSettings, format, args));
		}

		internal void ReportUserAbortRequest(params object[] args)
		{
			// The array fills only {0}, so only the first argument is printed.
			this.ReportRtfLine(@"\b {0}\b0\par", args != null && args.Length > 0 ? args : new object[] { string.Empty });
			this.ReportLine(string.Empty);

			this.RecentStepResult = WizardReportResult.AbortedByUserRequest;

			this.AbortedByUserRequest = true;
		}

		#region Properties
		/// <summary>
		/// Represents the number of the step currently executed, starting at 0. 
		/// </summary>
		internal int ActiveStepIndex { get; private set; }
		/// <summary>
		/// Represents the description of the step currently executed.
		/// </summary>
		internal string ActiveStepText { get; private set; }
		/// <summary>
		/// Returns the RTF text which contains the complete report.
		/// </summary>
		internal string RtfStringBuilderText
		{
			get
			{
				return this.rtfStringBuilder.ToString();
			}
		}
		/// <summary>
		/// Used by ReportFailedParameterSetting, while ReportLine and ReportRtfLine format with the
		/// regional settings.
		/// </summary>
		internal System.Globalization.CultureInfo CurrentCulture;
		/// <summary>
		/// Returns if the wizard was canceled by the user.
		/// </summary>
		internal bool AbortedByUserRequest { get; private set; }
		/// <summary>
		/// Returns if the wizard was aborted for some other reason.
		/// </summary>
		internal bool AbortedAfterErrors { get; private set; }
		/// <summary>
		/// Returns the number of errors which occurred in the recent step.
		/// </summary>
		internal int RecentStepErrorsCount { get; private set; }
		/// <summary>
		/// Returns the number of errors which occurred after the beginning of this report item, in total.
		/// </summary>
		internal int OverallErrorsCount { get; private set; }
		#endregion
		/// <summary>
		/// The internal rich text string builder which contains the RTF report.
		/// </summary>
		private readonly StringBuilder rtfStringBuilder;
	}
}
