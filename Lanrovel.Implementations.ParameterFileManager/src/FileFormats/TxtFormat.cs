using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Class to implement Text file format.
    /// </summary>
    public class TxtFormat : IParameterWriter
    {
        /// <summary>
        /// Columns in the export are tab-separated.
        /// </summary>
        private const string fileSeparator = "\t";
        private readonly ITracing tracing;

        public TxtFormat()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Method to write parameter file information into .txt file format.
        /// </summary>
        /// <param name="paramInfo">Parameter information to be written.</param>
        public void WriteParameterFile(ParameterInfo paramInfo)
        {
            StreamWriter streamWriter = null;

            try
            {
                // WriteTxtFile handles its own errors and returns null on failure, so the catches
                // here only see errors raised outside it. The writer is always closed here, which
                // flushes the text to disk.
                streamWriter = WriteTxtFile(paramInfo);
            }
                
            catch (IOException IOExp)
            {
                // Show message box warning to user, due to disk full error
                MessageBox.Show(Resources.DiskFullError, Resources.TxtExportError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.tracing.Exception(Resources.DiskFullError, IOExp);
            }

            catch (UnauthorizedAccessException accessExp)
            {
                // Show message box warning to user, since files are write protected
                MessageBox.Show(Resources.FilesWriteProtected, Resources.TxtExportError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.tracing.Exception(Resources.FilesWriteProtected, accessExp);
            }

            finally
            {
                if (streamWriter != null)
                {
                    try
                    {
                        // Close the streamwriter stream
                        streamWriter.Close();
                    }
                    catch (IOException IOExp)
                    {
                        // Show message box warning to user, due to disk full error
                        MessageBox.Show(Resources.DiskFullError, Resources.TxtExportError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.tracing.Exception(Resources.DiskFullError, IOExp);
                    }
                }
            }
        }

        /// <summary>
        /// Method to write .txt file to disk with parameter file information.
        /// </summary>
        /// <param name="paramInfo">Parameter information being written.</param>
        /// <returns>If StreamWriter is not null, then the text file is successfully
        /// opened and written information to stream, else file path specified
        /// is invalid.</returns>
        private StreamWriter WriteTxtFile(ParameterInfo paramInfo)
        {
            StreamWriter streamWriter = null;
            // The thread culture is captured so it can be restored in finally, whatever happens
            // during formatting.
            CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                StringBuilder txtFormatString = new StringBuilder();
                string filePath = paramInfo.FileInformation.FullName;

                // With an empty path nothing is written and null is returned, the same result as a
                // failure.
                if (!string.IsNullOrEmpty(filePath))
                {
                    txtFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}: {1}", Resources.Device, paramInfo.DeviceDisplayName);
                    txtFormatString.AppendLine(Environment.NewLine);

                    if (paramInfo.ParameterValues != null && paramInfo.ParameterValues.Count() > 0)
                    {
                        // The supplied parameter Id has to be either of type Index or Code. A null value indicates Code type parameter.
                        bool isIndexList = (paramInfo.ParameterValues.First().Parameter.Id as IndexId != null);
                        if (isIndexList)
                        {
                            txtFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{2}{1}{2}", Resources.Index, Resources.Subindex, TxtFormat.fileSeparator);
                        }
                        else
                        {
                            txtFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{2}{1}{2}", Resources.Code, Resources.Subcode, TxtFormat.fileSeparator);
                        }
                        txtFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{3}{1}{3}{2}", Resources.Name, Resources.Value, Resources.Unit, TxtFormat.fileSeparator);
                        txtFormatString.AppendLine();

                        // Values are kept in two sorted lists by parameter id; a repeated id
                        // overwrites the earlier value, so the last one wins.
                        SortedList<ParameterId, IParameterValue> sortedCodeParam = new SortedList<ParameterId, IParameterValue>();
                        SortedList<ParameterId, IParameterValue> sortedIndexParam = new SortedList<ParameterId, IParameterValue>();
                        
                        // Fill up sorted list, avoid duplicates
                        foreach (IParameterValue parameterValue in paramInfo.ParameterValues)
                        {
                            if (FormatUtil.IsIndexParameter(parameterValue))
                            {
                                // For Index-parameters
                                sortedIndexParam[parameterValue.Parameter.Id] = parameterValue;
                            }
                            else
                            {
                                // For code-parameters
                                sortedCodeParam[parameterValue.Parameter.Id] = parameterValue;
                            }
                        }

                        // For code parameters
                        if (sortedCodeParam.Count != 0)
                        {
                            // Code parameters are always written before index parameters, each
                            // group in id order.
                            this.WriteParameterData(sortedCodeParam, txtFormatString, isIndexList);
                        }

                        // For index parameters
                        if (sortedIndexParam.Count != 0)
                        {
                            this.WriteParameterData(sortedIndexParam, txtFormatString, isIndexList);
                        }
                    }
                    else
                    {
                        txtFormatString.AppendLine();
                        txtFormatString.AppendFormat("{0}", Resources.NoParamDataAvailable);
                    }
                    
                    // append: false overwrites any existing file at the path.
                    streamWriter = new StreamWriter(path: filePath, append: false);

                    // Writes the parameter file information to .txt file, aspecified at file path.
                    streamWriter.Write(txtFormatString.ToString());
                }
                
                // Returns the stream writer, if null => file path passed is invalid.
                return streamWriter;
            }

            catch (IOException IOExp)
            {
                // Show message box warning to user, due to disk full error
                MessageBox.Show(Resources.DiskFullError, Resources.TxtExportError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.tracing.Exception(Resources.DiskFullError, IOExp);
            }

            catch (UnauthorizedAccessException accessExp)
            {
                // Show message box warning to user, since files are write protected
                MessageBox.Show(Resources.FilesWriteProtected, Resources.TxtExportError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.tracing.Exception(Resources.FilesWriteProtected, accessExp);
            }

            // General exception
            catch (Exception exp)
            {
                // Show message box warning to user, due to disk full error
                MessageBox.Show(Resources.DiskFullError, Resources.TxtExportError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.tracing.Exception(Resources.DiskFullError, exp);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;
            }
            
            return null;
        }
        
        /// <summary>
        /// This method will find index, subindex or Code, subcode of the IParameterValue type and write it to a provided
        /// text stream builder.
        /// </summary>
        /// <param name="sortedValues">Sorted list of both index and code parameters </param>
        /// <param name="txtFormatString">Stringbuilder containing information to be written.</param>
        /// <param name="isIndexList">The indicator which provides information that the supplied parameter Id
        /// is either of type Index or Code.</param>
        private void WriteParameterData(SortedList<ParameterId, IParameterValue> sortedValues, StringBuilder txtFormatString, Boolean isIndexList)
        {
            foreach (IParameterValue iParamValue in sortedValues.Values)
            {
                if (iParamValue != null)
                {
                    string index = FormatUtil.GetIndexSubIndexOrCodeSubCode(iParamValue, ParameterInformation.Index).ToString(CultureInfo.InvariantCulture);
                    
                    // When the header is for an index list, code parameters also enter this
                    // branch; being no IIndexParameter, their code is written as the first column.
                    if (isIndexList || FormatUtil.IsIndexParameter(iParamValue))
                    {
                        IIndexParameter indexParam = iParamValue.Parameter as IIndexParameter;
                        if(indexParam != null)
                        {
                            // The index is written as four upper-case hex digits, for example
                            // 0x1A2B; codes are written in decimal.
                            string indexInHex = string.Format(CultureSettings.RegionalSettings, format: "0x{0:X4}", indexParam.Index);
                            txtFormatString.AppendFormat("{0}{1}", indexInHex, TxtFormat.fileSeparator);
                        }
                        else
                        {
                            txtFormatString.AppendFormat("{0}{1}", index, TxtFormat.fileSeparator);
                        }
                    }
                    else
                    {
                        txtFormatString.AppendFormat("{0}{1}", index, TxtFormat.fileSeparator);
                    }

                    string subIndex = FormatUtil.GetIndexSubIndexOrCodeSubCode(iParamValue, ParameterInformation.SubIndex).ToString(CultureInfo.InvariantCulture);
                    txtFormatString.AppendFormat("{0}{1}", subIndex, TxtFormat.fileSeparator);

                    string name = (iParamValue.Parameter.DisplayName != null) ? iParamValue.Parameter.DisplayName.ToString(CultureInfo.InvariantCulture) : string.Empty;
                    txtFormatString.AppendFormat("{0}{1}", name, TxtFormat.fileSeparator);

                    IAllowedValueList allowedValueList = iParamValue.Parameter.Option as IAllowedValueList;
                    string value = null;
                    string valueNonNumeric = null;
                    // For enumerated parameters the raw value is followed by its text, for example
                    // "3: Stop". If no allowed value matches the value text, only the value text
                    // is written.
                    if (allowedValueList != null && allowedValueList.AllowedValues.Count > 0)
                    {
                        value = (iParamValue.Value != null) ? iParamValue.Value.ToString() : string.Empty;
                        valueNonNumeric = (iParamValue.Value != null) ? iParamValue.ValueText : string.Empty;

                        var enumValue = allowedValueList.AllowedValues
                            .Where(x => (x.Key.ValueText == valueNonNumeric))
                            .Select(x => x.Value).FirstOrDefault();
                        if(enumValue != null)
                        {
                            value += ": ";
                            value += enumValue.Trim();
                        }
                        else
                        {
                            value = iParamValue.ValueText ?? string.Empty;
                        }
                    }
                    else
                    {
                        value = iParamValue.ValueText ?? string.Empty;
                    }

                    txtFormatString.AppendFormat("{0}{1}", value, TxtFormat.fileSeparator);

                    string unit = (iParamValue.Parameter.Unit != null) ? iParamValue.Parameter.Unit.ToString(CultureInfo.InvariantCulture) : string.Empty;
                    txtFormatString.AppendFormat("{0}", unit);

                    txtFormatString.AppendLine();
                }
            }
        }
    }
}
