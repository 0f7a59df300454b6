using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
	/// <summary>
	/// Helper functions for reading, writing and reporting parameter values in the wizards.
	/// </summary>
	internal class WizardFunctionLibrary
	{
		/// <summary>
		/// Constructor, not public for static class.
		/// </summary>
		private WizardFunctionLibrary()
		{
		}

		/// <summary>
		/// This function reads a given list of parameter values and returns a list with the values.
		/// In addition it reports about all actions done. 
		/// </summary>
		internal static IResult<IList<IParameterValue>> ReadParameterValues(BackgroundWorker backgroundWorker, WizardReport report, IParameterManager parameterManager, IDictionary<ParameterId, IParameter> parameterList)
		{
			report.ReportLine(Resource.ReadingParameterValues);
			backgroundWorker.ReportProgress(0, report);

			List<IParameterValue> parameterValueList = new List<IParameterValue>();
			List<IParameter> errorList = new List<IParameter>();

			// Read all device values that are still missing
			int progressStep = System.Convert.ToInt32(Math.Truncate(100.0 / Math.Max(1, parameterList.Count)));	// Fortschritt für BackgroundWorker
			int progress = 0;
			backgroundWorker.ReportProgress(progress, report);

			foreach (KeyValuePair<ParameterId, IParameter> nextParameter in parameterList)
			{
				IParameterResult parameterValue = parameterManager.Read(nextParameter.Value);
				// A failed read is reported and counted but does not stop the loop; the failed
				// parameter is left out of the returned list, which can then be shorter than the
				// input.
				if (parameterValue.HasError)
				{
					errorList.Add(nextParameter.Value);
					report.ReportParameterAccess(string.Empty, nextParameter.Value, null);
					report.ReportError(Resource.ErrorWhileReadingParameter, parameterValue.Error);
				}
				else
				{
					parameterValueList.Add(parameterValue.ParameterValue);
					report.ReportParameterAccess(string.Empty, nextParameter.Value, parameterValue.ParameterValue);
				}
				progress = progress + progressStep;
				backgroundWorker.ReportProgress(progress, report);
			}
			if (0 < errorList.Count)
			{
				// The error text only carries the count, e.g. "2 errors".
				return new Result<IList<IParameterValue>>(parameterValueList, errorList.Count.ToString() + " errors");
			}
			return new Result<IList<IParameterValue>>(parameterValueList, null);
		}


		/// <summary>
		/// This function writes a given list of parameter values to the given device and returns a dictionary with the values.
		/// In addition it reports about all actions done. 
		/// </summary>
		/// <param name="device">Device for which the parameters shall be written.</param>
		internal static IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> WriteParameterValues(IDevice device, BackgroundWorker backgroundWorker, WizardReport report, IParameterManager parameterManager, ICollection<KeyValuePair<ParameterId, IResult<object, IParameterValue>>> parameterValueList)
		{
			report.ReportLine(Resource.WritingParameterValues);
			backgroundWorker.ReportProgress(0, report);

			IDictionary<ParameterId, IResult<object, IParameterValue>> resultDictionary = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

			// Both early returns come before the division below, so it never divides by zero.
			if (parameterValueList == null)
			{
				return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultDictionary, "Parameter value list is null.");
			}

			if (parameterValueList.Count == 0)
			{
				return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultDictionary, "Parameter value list is empty.");
			}

			bool encounteredSomeError = false;
			IEnumerable<KeyValuePair<ParameterId, IResult<object, IParameterValue>>> parameterValues = parameterValueList;
			int progressStep = System.Convert.ToInt32(Math.Truncate(100.0 / parameterValueList.Count));	// Fortschritt für BackgroundWorker
			int progress = 0;
			backgroundWorker.ReportProgress(progress, report);

			foreach (var nextParameter in parameterValues)
			{
				// Added before any skip, so skipped entries still advance the bar, although
				// progress is only reported at the end of a written or failed entry.
				progress += progressStep;
				// Such entries count as an error but are neither reported nor added to the result
				// dictionary.
				if (
					(nextParameter.Value == null) ||
					(nextParameter.Value.ContextObject == null)
					)
				{
					// Obviously, it was not possible to get a valid parameter value for this parameter.
					encounteredSomeError = true;
					continue;
				}

				// Keeps Add from throwing when the collection holds the same key twice; the later
				// entry wins.
				if (resultDictionary.ContainsKey(nextParameter.Key))
				{
					resultDictionary.Remove(nextParameter.Key);
				}

				// The parameter attached to the value is preferred; the manager lookup is the
				// fallback.
				IIndexParameter concretizedIndexParameter = null;
				if (nextParameter.Value.ResultObject != null)
				{
					concretizedIndexParameter = nextParameter.Value.ResultObject.Parameter as IIndexParameter;
				}

				if (concretizedIndexParameter == null)
				{
					concretizedIndexParameter = parameterManager.GetParameter(device, nextParameter.Key) as IIndexParameter;
				}

				if (nextParameter.Value.HasError || nextParameter.Value.ResultObject == null || !nextParameter.Value.ResultObject.IsValid)
				{
					if (nextParameter.Value.ErrorObject != null && nextParameter.Value.ErrorObject is ParameterValueCreationError)
					{
						// Parameters missing from the device are skipped without counting as an
						// error and do not appear in the result.
						if (((ParameterValueCreationError)nextParameter.Value.ErrorObject).Reason == ParameterValueCreationFailedReason.NotAvailableInDevice)
						{
							// Parameters that are not available in the device are not reported.
							continue;
						}
					}
					encounteredSomeError = true;
					resultDictionary.Add(nextParameter.Key, nextParameter.Value);
					report.ReportFailedParameterSetting(nextParameter.Key, concretizedIndexParameter, nextParameter.Value);
				}
				else
				{
					// Perfect. Write the parameter value.
					var limitParameter = nextParameter.Value.ResultObject.Parameter.Option as ILinearValue;

					// ContextObject holds the value originally requested; when it is a parameter
					// value and the parameter has linear limits, the note below reports it with
					// the limits and the value actually written.
					IParameterValue originalValue = nextParameter.Value.ContextObject as IParameterValue;

					report.ReportParameterAccess(string.Empty, concretizedIndexParameter, nextParameter.Value.ResultObject);
					IParameterResult writing = parameterManager.Write(nextParameter.Value.ResultObject);
					if (writing.HasError)
					{
						encounteredSomeError = true;
						// A failed write keeps the value but replaces the error with a fixed text.
						resultDictionary.Add(nextParameter.Key, new Result<object, IParameterValue>(nextParameter.Value.ContextObject, nextParameter.Value.ResultObject, "Writing value to device failed"));
						report.ReportError(Resource.ErrorWhileWritingParameter, writing.Error);
						// Do not return here: all remaining parameters are written, independently from the result.
					}
					else
					{
						resultDictionary.Add(nextParameter.Key, nextParameter.Value);
					}

					if (originalValue != null && limitParameter != null)
					{
						if (string.IsNullOrEmpty(originalValue.Parameter.Unit))
						{
							report.ReportLine(string.Format("\t\t" + Resource.ParameterCorrectionNote1, originalValue.ValueText, limitParameter.LowLimit.ValueText, limitParameter.HighLimit.ValueText));
							report.ReportLine(string.Format("\t\t" + Resource.ParameterCorrectionNote2, nextParameter.Value.ResultObject.ValueText));
						}
						else
						{
							report.ReportLine(string.Format("\t\t" + Resource.ParameterCorrectionWithUnitNote1, originalValue.ValueText, WizardFunctionLibrary.GetEscapedUnicode(originalValue.Parameter.Unit), limitParameter.LowLimit.ValueText, limitParameter.HighLimit.ValueText, WizardFunctionLibrary.GetEscapedUnicode(originalValue.Parameter.Unit)));
							report.ReportLine(string.Format("\t\t" + Resource.ParameterCorrectionWithUnitNote2, nextParameter.Value.ResultObject.ValueText, WizardFunctionLibrary.GetEscapedUnicode(originalValue.Parameter.Unit)));
						}
					}
				}
				backgroundWorker.ReportProgress(progress, report);
			}

			if (encounteredSomeError)
			{
				return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultDictionary, "At least one parameter value could not be set successfully.");
			}
			return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultDictionary, null);
		}


		/// <summary>
		/// Adds the lines of the given strategy error message to the report.
		/// </summary>
		/// <param name="report"></param>
		/// <param name="errorObject"></param>
		internal static void ReportErrorTextFromStrategyMessage(WizardReport report, object errorObject)
		{
			// Splits on '\n' only, so a '\r' from CRLF input stays at the end of each line.
			// Backslashes are doubled so they print literally instead of starting RTF control
			// words.
			string[] allLines = errorObject.ToString().Split(new char[] { '\n' });
			foreach(string nextLine in allLines)
			{
				if (string.IsNullOrEmpty(nextLine))
				{
					report.ReportLine(string.Empty);
					continue;
				}
				var normalizedLine = nextLine.Replace(@"\", @"\\");
				report.ReportLine(string.Format(report.CurrentCulture, @"\tab\b {0}\b0", normalizedLine));
			}
		}


		/// <summary>
		/// Adds the error messages to the report which shall be displayed when at least one input parameter of a strategy was not available.
		/// </summary>
		internal static void ReportErrorsAfterGettingInputParameters(IResult<IDictionary<ParameterId, IParameter>> inputParameters, WizardReport report)
		{
			report.ReportLine(Resource.TheFollowingParametersAreNotAvailable, WizardReport.ReportLineFormat.Bold);
			report.ReportLine(string.Empty);

			// Each parameter without a definition is reported through ReportError and so raises
			// both error counters.
			foreach (KeyValuePair<ParameterId, IParameter> nextParameterValue in inputParameters.ResultObject)
			{
				if (nextParameterValue.Value == null)
				{
					report.ReportError(nextParameterValue.Key.IdString);
				}
			}
		}


		/// <summary>
		/// Adds the result of reading one ore more parameter values to the list of values which are ready for use
		/// </summary>
		internal static void MergeValues(ICollection<IParameterValue> inputValues, IResult<IList<IParameterValue>> parametersRead)
		{
			// Values are appended in read order without any duplicate check.
			foreach (IParameterValue value in parametersRead.ResultObject)
			{
				inputValues.Add(value);
			}
		}


		/// <summary>
		/// Splits the requested input parameters in a set of parameters which are already available (and known) in the server,
		/// and another set of values which need to be read from the actually given device 
		/// </summary>
		internal static IDictionary<ParameterId, IParameter> GetParametersToRead(IDictionary<ParameterId, IParameterValue> alreadyKnownParameterValues, IResult<IDictionary<ParameterId, IParameter>> requestedInputParameters, out IList<IParameterValue> inputValues)
		{
			IDictionary<ParameterId, IParameter> parametersToBeRead = new Dictionary<ParameterId, IParameter>();
			inputValues = new List<IParameterValue>();

			foreach (ParameterId nextParameterId in requestedInputParameters.ResultObject.Keys)
			{
				// Known values are reused and not read again; only the rest goes into the returned
				// dictionary. inputValues is always a new list.
				if (alreadyKnownParameterValues.ContainsKey(nextParameterId))
				{
					inputValues.Add(alreadyKnownParameterValues[nextParameterId]);
				}
				else
				{
					parametersToBeRead.Add(nextParameterId, requestedInputParameters.ResultObject[nextParameterId]);
				}
			}
			return parametersToBeRead;
		}


		internal static string GetEscapedUnicode(string input)
		{
			// Precondition
			if (input == null)
			{
				return null;
			}
			// Precondition
			if (input.Length == 0)
			{
				return input;
			}

			string escapedString = string.Empty;

			// The string can be an unicode string. In this case we need escaped control chars.
			byte[] bytes = new byte[2];
			for (int i = 0; i < input.Length; ++i)
			{
				try
				{
					System.Text.Encoding.Unicode.GetBytes(input, i, 1, bytes, 0);
					// now bytes contains the UTF-16 code unit of the char.
					short unicodeChar = System.BitConverter.ToInt16(bytes, 0);
					escapedString = escapedString + @"\u" + unicodeChar.ToString(System.Globalization.CultureInfo.InvariantCulture) + @"?";
				}
				catch
				{
					// Fallback
					escapedString += input[i].ToString();
				}
			}

			return escapedString;
		}
	}
}
