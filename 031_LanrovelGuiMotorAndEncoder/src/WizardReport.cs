namespace Lanrovel.Gui.MotorAndEncoder
{
    using System.Globalization;
    using System.Text;

    using Lanrovel.Model.Parameter;

    /// <summary>
    /// The wizard's protocol: an RTF document built step by step, with the errors counted per step
    /// and overall. The document is left open; the reader appends the closing "\par }".
    /// </summary>
    internal class WizardReport
    {
        private readonly StringBuilder rtfStringBuilder = new StringBuilder();

        private readonly CultureInfo culture;

        /// <summary>
        /// The four tab stops, in twips, align the columns of the parameter lines.
        /// </summary>
        internal WizardReport(CultureInfo culture, uint tabPos1, uint tabPos2, uint tabPos3, uint tabPos4)
        {
            this.culture = culture;
            this.rtfStringBuilder.AppendLine(@"{\rtf1{\fonttbl{\f0\fswiss\fcharset0 Microsoft Sans Serif;}}");
            this.rtfStringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, @"\tx{0}\tx{1}\tx{2}\tx{3}\f0\fs17", tabPos1, tabPos2, tabPos3, tabPos4));
        }

        internal WizardReportResult RecentStepResult { get; private set; }

        internal int RecentStepErrorsCount { get; private set; }

        internal int OverallErrorsCount { get; private set; }

        internal string RtfStringBuilderText => this.rtfStringBuilder.ToString();

        /// <summary>
        /// Starts a step: its title is underlined, and the step's result and error count start anew.
        /// </summary>
        internal void ReportNewStep(string stepText)
        {
            this.RecentStepResult = WizardReportResult.Undefined;
            this.RecentStepErrorsCount = 0;
            this.rtfStringBuilder.AppendLine(@"\ul " + Escape(stepText) + @"\ul0\par\par");
        }

        internal void FinishStep(WizardReportResult result)
        {
            this.ReportLine(string.Empty);
            this.RecentStepResult = result;
        }

        internal void ReportLine(string line)
        {
            this.rtfStringBuilder.AppendLine(string.IsNullOrEmpty(line) ? @"\par" : Escape(line) + @"\par");
        }

        /// <summary>
        /// One error, whatever the number of its parts; each part is a bold line.
        /// </summary>
        internal void ReportError(params object[] parts)
        {
            this.RecentStepErrorsCount++;
            this.OverallErrorsCount++;
            foreach (var part in parts)
            {
                this.rtfStringBuilder.AppendLine(@"\b " + Escape(string.Format(this.culture, "{0}", part)) + @"\b0\par");
            }
        }

        /// <summary>
        /// A parameter line: start text, code, name, and the value and unit where there are any, one column each.
        /// </summary>
        internal void ReportParameterAccess(string startText, IParameter parameter, IParameterValue parameterValue)
        {
            var code = (parameter as IIndexParameter)?.DisplayCode ?? (parameter as ICodeParameter)?.CodeText ?? parameter.Id.ToString();
            var line = new StringBuilder(Escape(startText ?? string.Empty)).Append(@"\tab ").Append(Escape(code)).Append(@"\tab ").Append(Escape(parameter.DisplayName));
            if (parameterValue != null)
            {
                line.Append(@"\tab ").Append(Escape(parameterValue.ValueText));
                if (!string.IsNullOrEmpty(parameter.Unit))
                {
                    line.Append(@"\tab ").Append(Escape(parameter.Unit));
                }
            }

            this.rtfStringBuilder.AppendLine(line.Append(@"\par").ToString());
        }

        internal void FinishReport(string text)
        {
            this.rtfStringBuilder.AppendLine(@"\b " + Escape(text) + @"\b0\par");
        }

        /// <summary>
        /// Keeps RTF's control characters literal and writes other than ASCII characters as \u escapes.
        /// </summary>
        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (var character in text ?? string.Empty)
            {
                if (character == '\\' || character == '{' || character == '}')
                {
                    escaped.Append('\\').Append(character);
                }
                else if (character > 127)
                {
                    escaped.Append(@"\u").Append((int)(short)character).Append('?');
                }
                else
                {
                    escaped.Append(character);
                }
            }

            return escaped.ToString();
        }
    }
}
