/*
 * Builds a delimited text export of a device's parameter list: either a file with a metadata
 * header, or, when no file name is given, tab-separated text on the Windows clipboard. The
 * separator is a static field set in the constructor, either from the Windows list separator or as
 * a fixed semicolon, so every instance and the static quoting helper share it. WriteParameterFile
 * picks the single-device layout, or the comparison layout with reference-device columns when
 * reference values are present. Both layouts build the whole text in a StringBuilder, write it
 * once through a UTF-8 StreamWriter and return that writer still open. IO, access and format
 * failures are shown in a message box, traced, and turned into a null writer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Infrastructure.DateAndTime;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using IParameter = Lanrovel.Model.Parameter.IParameter;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    ///     Export parameterlist to CSV-File
    /// </summary>
    public class CsvFormat : IParameterWriterEx
    {
        #region Fields

        /// <summary>
        /// Shared by all instances and read by the static AppendInDoubleQuotes. Each constructor
        /// call overwrites it, so the most recently built CsvFormat decides the separator for all
        /// of them. AppendInDoubleQuotes needs exactly one character here, because Convert.ToChar
        /// throws FormatException for a string of any other length.
        /// </summary>
        private static string fileSeparator = string.Empty;
        /// <summary>
        /// Each catch block in this class logs its exception here. MessageBox.Show is modal, so the
        /// trace entry is written only after the user has closed the box.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// Used only on the clipboard path, where it replaces every occurrence of the file
        /// separator in the finished text.
        /// </summary>
        private const string fileSeparatorCopyClipBoard = "\t";
        /// <summary>
        /// Written as the value of the Encoding header row; it names the same encoding as the
        /// Encoding.UTF8 passed to the StreamWriter.
        /// </summary>
        private const string encodingType = "UTF-8";

        /// <summary>
        /// Text for the culture header row: the display name, a space, then the culture name, such
        /// as "English (United States) en-US". When the Windows delimiter setting is off, it is the
        /// fixed German label instead.
        /// </summary>
        private string cultureName = string.Empty;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Standard constructor CsvFormat
        /// </summary>
        public CsvFormat()
        {
            this.tracing = SystemManager.GetTracing(this);

            // When no configuration service is registered, isDelimiterSet keeps its initial true,
            // the same result as the configured default. So the Windows-settings path is taken
            // unless the configuration explicitly returns false.
            IConfiguration configuration = SystemManager.GetService<IConfiguration>();
            bool isDelimiterSet = true;
            if (configuration != null)
            {
                isDelimiterSet = configuration.GetValue<bool>("CSVDelimiterWinSettings", true);
            }

            // With the setting on, the separator follows the list separator of the regional
            // settings, for example a comma for en-US or a semicolon for de-DE. With it off, the
            // separator is a semicolon whatever the culture.
            if (isDelimiterSet)
            {
                // Calling CultureInfo.CurrentCulture in a background thread is hanging
                // because it is of type LazyRetrievalProperty and slow to get a value
                CultureInfo.CurrentCulture.ClearCachedData();

                // Workaround for Extended Controls to use the right thread
                // when using the CurrentCulture-property
                CultureInfo tempCulture = null;
                // A freshly started thread begins with the default culture for new threads, not
                // with a culture that may have been assigned to the calling thread. Reading it
                // there yields the regional settings. Join blocks until the lambda has run, which
                // is why tempCulture is set by the next line.
                Thread tempThread = new Thread(() => { tempCulture = Thread.CurrentThread.CurrentCulture; });
                tempThread.Start();
                tempThread.Join();
                // This assignment goes to the static field, so it also changes the separator used
                // by every existing instance and by AppendInDoubleQuotes.
                fileSeparator = tempCulture.TextInfo.ListSeparator;
                this.cultureName = tempCulture.DisplayName + " " + tempCulture.Name;
            }
            else
            {
                fileSeparator = ";";
                this.cultureName = "German(Germany) de-DE";
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        ///     Writes whole parameter list to CSV-File.
        /// </summary>
        /// <param name="paramInfo">contains data to parameter list.</param>
        public void WriteParameterFile(ParameterInfo paramInfo)
        {
            // Declared outside the try so the finally block can close whichever writer the chosen
            // method returned.
            StreamWriter csvWriter = null;
            try
            {
                // A non-null reference list, even an empty one, selects the comparison layout with
                // reference-device columns. Otherwise the single-device layout is written, which
                // also covers clipboard output when no file name is set.
                if (paramInfo.ParameterValuesRef == null)
                {
                    csvWriter = this.WriteCSVFile(paramInfo);
                }
                else
                {
                    csvWriter = this.WriteCSVFileRef(paramInfo);
                }
            }
            catch (IOException ioe)
            {
                // The message box is modal and blocks this thread until dismissed; only then is
                // the exception traced. Nothing is rethrown, so the caller gets no sign of the
                // failure beyond the message box.
                MessageBox.Show(
                    Resources.DiskFullError,
                    Resources.CsvExportError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.DiskFullError, ioe);
            }
            catch (UnauthorizedAccessException uae)
            {
                MessageBox.Show(
                    Resources.FilesWriteProtected,
                    Resources.CsvExportError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.FilesWriteProtected, uae);
            }
            finally
            {
                // The writer is null after clipboard output or after a failure the writer methods
                // already reported. Otherwise it still holds buffered text.
                if (csvWriter != null)
                {
                    try
                    {
                        // Close flushes whatever is still buffered and releases the file. A full
                        // disk can therefore first show up here rather than during WriteLine,
                        // which is why this call has its own IOException handler.
                        csvWriter.Close();
                    }
                    catch (IOException ioe)
                    {
                        MessageBox.Show(
                            Resources.DiskFullError,
                            Resources.CsvExportError,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        this.tracing.Exception(Resources.DiskFullError, ioe);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the text in double quotes if it contains a quote or the separator.
        /// Quotes inside the text are doubled.
        /// </summary>
        /// <param name="text">text to change</param>
        /// <returns>changed text</returns>
        public static string AppendInDoubleQuotes(string text)
        {
            StringBuilder stringBuilder = null;
            try
            {
                stringBuilder = new StringBuilder();

                // Example with a semicolon as separator: a;b becomes "a;b", and say "hi" becomes
                // "say ""hi""", with inner quotes doubled. Text with neither character is returned
                // unchanged. Convert.ToChar runs on every call and throws FormatException unless
                // the separator is one character long.
                if (text.IndexOfAny(new[] { '"', Convert.ToChar(fileSeparator) }) != -1)
                {
                    stringBuilder.AppendFormat("\"{0}\"", text.Replace("\"", "\"\""));
                }
                else
                {
                    stringBuilder.Append(text);
                }

                return stringBuilder.ToString();
            }
            catch (FormatException)
            {
                // Passed on so the FormatException handlers of the write methods see it, instead
                // of every cell silently turning empty.
                throw;
            }
            catch
            {
                // Any other failure becomes an empty cell. A null text, for example, makes
                // IndexOfAny throw, so a null property passed in here produces an empty cell
                // rather than an exception.
                return string.Empty;
            }
            finally
            {
                stringBuilder = null;
            }
        }

        /// <summary>
        ///     Returns the data type name of the parameter.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <returns>Data type name of the parameter.</returns>
        private string GetParameterType(IParameter parameter)
        {
            // Unsigned integer types are reported as BITFIELD_n when the parameter's Option is an
            // IBitField. For example, UnsignedInteger16 with a bit-field option gives BITFIELD_16
            // and without one gives UNSIGNED_16. Signed, boolean, string and floating types ignore
            // the option.
            switch (parameter.ItemDataType)
            {
                case ItemDataType.Boolean:
                {
                    return "BOOLEAN";
                }

                case ItemDataType.UnsignedInteger8:
                {
                    return (parameter.Option is IBitField) ? "BITFIELD_8" : "UNSIGNED_8";
                }

                case ItemDataType.String:
                {
                    return "VISIBLE_STRING";
                }

                case ItemDataType.TimeOfDay:
                {
                    return "DATE";
                }

                case ItemDataType.Real64:
                {
                    return "FLOAT_64";
                }

                case ItemDataType.Real32:
                {
                    return "FLOAT_32";
                }

                case ItemDataType.Integer16:
                {
                    return "INTEGER_16";
                }

                case ItemDataType.Integer32:
                {
                    return "INTEGER_32";
                }

                case ItemDataType.Integer64:
                {
                    return "INTEGER_64";
                }

                case ItemDataType.Integer8:
                {
                    return "INTEGER_8";
                }

                case ItemDataType.UnsignedInteger16:
                {
                    return (parameter.Option is IBitField) ? "BITFIELD_16" : "UNSIGNED_16";
                }

                case ItemDataType.UnsignedInteger32:
                {
                    return (parameter.Option is IBitField) ? "BITFIELD_32" : "UNSIGNED_32";
                }

                case ItemDataType.UnsignedInteger64:
                {
                    return (parameter.Option is IBitField) ? "BITFIELD_64" : "UNSIGNED_64";
                }

                case ItemDataType.Array:
                {
                    // Array is the only name in this switch not written in upper case.
                    return "Array";
                }

                default:
                {
                    // Other members are written by their enum identifier. A value not defined in
                    // ItemDataType makes Enum.GetName return null, which AppendInDoubleQuotes
                    // later turns into an empty type cell.
                    return Enum.GetName(typeof(ItemDataType), parameter.ItemDataType);
                }
            }
        }

        /// <summary>
        ///     writes whole parameter list to CSV-File. / writes whole parameter list to Clipboard.
        ///     Now list is in UTF-8 encoding for unicode text.
        /// </summary>
        /// <param name="paramInfo">contains data to parameter list.</param>
        /// <returns>CSVStreamWriter / Clipboard</returns>
        public StreamWriter WriteCSVFile(ParameterInfo paramInfo)
        {
            // Stays null on the clipboard path, so callers get null both there and after a handled
            // failure.
            StreamWriter csvWriter = null;
            // Saved so the finally block can put the caller's culture back after the temporary
            // switch below. This happens on success and on any exception.
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Calling CultureInfo.CurrentCulture in a background thread is hanging
                // because it is of type LazyRetrievalProperty and slow to get a value
                CultureInfo.CurrentCulture.ClearCachedData();

                // Workaround for Extended Controls to use the right thread
                // when using the CurrentCulture-property
                CultureInfo tempCulture = null;
                // Same fresh-thread lookup as in the constructor. Here the result is installed on
                // the current thread, so every DateTime.ToString and CultureInfo.CurrentCulture
                // use below follows the regional settings.
                Thread tempThread = new Thread(() => { tempCulture = Thread.CurrentThread.CurrentCulture; });
                tempThread.Start();
                tempThread.Join();
                // If the helper thread left nothing, the caller's culture stays in effect for the
                // rest of the export.
                if (tempCulture != null)
                {
                    Thread.CurrentThread.CurrentCulture = tempCulture;
                }

                // A null FileInformation or an empty name selects clipboard output. No header
                // block is written, and the text goes to the clipboard at the end.
                string fileName = string.Empty;

                if (paramInfo.FileInformation != null)
                {
                    fileName = paramInfo.FileInformation.FullName;
                }

                StringBuilder csvFormatString = new StringBuilder();

                if (!string.IsNullOrEmpty(fileName))
                {
                    // Every header row is a two-cell key and value line: a localized label, the
                    // separator, then the value.
                    csvFormatString.AppendFormat(
                        CultureInfo.CurrentCulture,
                        "{0}{1}{2}",
                        Resources.Topic,
                        fileSeparator,
                        Resources.Value);
                    csvFormatString.AppendLine();

                    // The full path is quoted only if it holds the separator or a quote, such as a
                    // folder named a;b when the separator is a semicolon.
                    fileName = AppendInDoubleQuotes(fileName);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.FileName, fileSeparator, fileName);
                    csvFormatString.AppendLine();

                    // The time is rendered in the thread culture, parsed back with the regional
                    // settings and rendered again, which drops fractions of a second. If the two
                    // cultures read dates differently, Convert.ToDateTime throws FormatException,
                    // and the export ends through the handler below with a null result.
                    DateTime currentTime = DateTime.Now;
                    currentTime = Convert.ToDateTime(currentTime.ToString(), CultureSettings.RegionalSettings);
                    string dateTime = currentTime.ToString();
                    dateTime = AppendInDoubleQuotes(dateTime);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.FileDate, fileSeparator, dateTime);
                    csvFormatString.AppendLine();

                    string delimiter = AppendInDoubleQuotes(Resources.FileVersionNo);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.Version, fileSeparator, delimiter);
                    csvFormatString.AppendLine();

                    // The long block, from PDB name through time zone, is left out only when OEM
                    // settings exist, carry CSV export settings and set ReduceHeader. Without OEM
                    // settings, or without CSV export settings, the full header is written.
                    if (!OEMSettings.HasOEMSettings || OEMSettings.ExportFormatsSettings.CsvExportSettings == null || !OEMSettings.ExportFormatsSettings.CsvExportSettings.ReduceHeader)
                    {
                        string pdbName = AppendInDoubleQuotes(paramInfo.DescriptionName);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.PdbName, fileSeparator, pdbName);
                        csvFormatString.AppendLine();

                        string pdbId = AppendInDoubleQuotes(paramInfo.PdbId);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.PdbId, fileSeparator, pdbId);
                        csvFormatString.AppendLine();

                        // The user cell joins the tool name resource and Environment.UserName with
                        // a slash, then quotes the result if needed.
                        string userName = Resources.ToolName + "/" + Environment.UserName;
                        userName = AppendInDoubleQuotes(userName);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.User, fileSeparator, userName);
                        csvFormatString.AppendLine();

                        // The encoding and culture values are written as they are, without passing
                        // through AppendInDoubleQuotes.
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.Encoding, fileSeparator, encodingType);
                        csvFormatString.AppendLine();

                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.CultureName, fileSeparator, this.cultureName);
                        csvFormatString.AppendLine();

                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.CurrentTimeZone, fileSeparator, LocalizedTimeZoneName.GetLocalizedName(TimeZone.CurrentTimeZone, CultureSettings.Language));
                        csvFormatString.AppendLine();
                    }

                    // Labelled DeviceType here, while the comparison export labels the same
                    // ProductName value as ControllerName.
                    string controllerName = AppendInDoubleQuotes(paramInfo.ProductName);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.DeviceType, fileSeparator, controllerName);
                    csvFormatString.AppendLine();

                    string deviceDisplayName = AppendInDoubleQuotes(paramInfo.DeviceDisplayName);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.DeviceDisplayName, fileSeparator, deviceDisplayName);
                    csvFormatString.AppendLine();

                    // Count() enumerates the sequence. The number is formatted with the regional
                    // settings and quoted only if that text contains the separator or a quote.
                    if (paramInfo.ParameterValues != null)
                    {
                        string paramCount = AppendInDoubleQuotes(paramInfo.ParameterValues.Count().ToString(CultureSettings.RegionalSettings));
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.ParameterCount, fileSeparator, paramCount);
                        csvFormatString.AppendLine();
                    }

                    // Blank line between the header block and the table; it is written only when a
                    // file name is present.
                    csvFormatString.AppendLine();
                }

                // The table is written only for a non-empty list. Otherwise a blank line and the
                // localized no-data text follow the header, or make up the whole clipboard text.
                if (paramInfo.ParameterValues != null && paramInfo.ParameterValues.Count() > 0)
                {
                    // The list counts as index-based or code-based from the first value's id type
                    // alone. This picks the titles of the first two columns and is passed to
                    // WriteParameterData for the index cell.
                    bool isIndexList = (paramInfo.ParameterValues.First().Parameter.Id as IndexId) != null;
                    if (isIndexList)
                    {
                        // The title format places the text first and the separator after it, so
                        // each title ends with a separator.
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Index);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Subindex);
                    }
                    else
                    {
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Code);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Subcode);
                    }

                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Value);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.RawValue);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.RawHexValue);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ParameterType);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Text);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Unit);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Min);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Max);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.FactoryPresetValue);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ControllerInhibit);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Access);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ValueNonNumeric);
                    // The last title has no trailing separator, matching the data lines of
                    // WriteParameterData. Header and data lines both have 15 cells.
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}", Resources.FactoryPresetValueNonNumeric);
                    csvFormatString.AppendLine();

                    // The two SortedLists order each group by ParameterId. Assigning through the
                    // indexer means a repeated id keeps only the last value seen, where Add would
                    // throw instead.
                    var standardParameter = new SortedList<ParameterId, IParameterValue>();
                    var indexParameter = new SortedList<ParameterId, IParameterValue>();

                    foreach (IParameterValue parameterValue in paramInfo.ParameterValues)
                    {
                        // FormatUtil decides per value which group it joins, independent of the
                        // first-value test above.
                        if (FormatUtil.IsIndexParameter(parameterValue))
                        {
                            indexParameter[parameterValue.Parameter.Id] = parameterValue;
                        }
                        else
                        {
                            standardParameter[parameterValue.Parameter.Id] = parameterValue;
                        }
                    }

                    // All standard parameters are written before any index parameter, each group
                    // in its own id order. An empty group adds no lines.
                    if (standardParameter.Count != 0)
                    {
                        this.WriteParameterData(standardParameter, csvFormatString, isIndexList);
                    }

                    if (indexParameter.Count != 0)
                    {
                        this.WriteParameterData(indexParameter, csvFormatString, isIndexList);
                    }
                }
                else
                {
                    csvFormatString.AppendLine();
                    csvFormatString.AppendFormat("{0}", Resources.NoParamDataAvailable);
                }

                // fileName here is the quoted header form, which is non-empty whenever the
                // original name was. This test therefore repeats the earlier file-versus-clipboard
                // choice, and the path is read again unquoted below.
                if (fileName != string.Empty)
                {
                    // Passing false as the append flag overwrites an existing file, and
                    // Encoding.UTF8 writes a byte order mark before the text. The writer is
                    // returned open, and the caller must close it to flush the rest of the buffer.
                    csvWriter = new StreamWriter(paramInfo.FileInformation.FullName, false, Encoding.UTF8);
                    csvWriter.WriteLine(csvFormatString.ToString());
                    csvFormatString = null;
                }
                else
                {
                    // Every separator in the built text becomes a tab, so the clipboard holds
                    // tab-separated text. Clipboard.SetData requires the calling thread to run in
                    // a single-threaded apartment.
                    csvFormatString = csvFormatString.Replace(fileSeparator, fileSeparatorCopyClipBoard);
                    Clipboard.SetData(DataFormats.Text, csvFormatString.ToString());
                }

                return csvWriter;
            }
            catch (IOException ioe)
            {
                // Each handler shows a modal message box, traces the exception and falls through
                // to the final return of null. The finally block still restores the culture.
                MessageBox.Show(Resources.DiskFullError, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.DiskFullError, ioe);
            }
            catch (UnauthorizedAccessException uae)
            {
                MessageBox.Show(Resources.FilesWriteProtected, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.FilesWriteProtected, uae);
            }
            catch (FormatException fe)
            {
                MessageBox.Show(Resources.FileWriteError, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.FileWriteError, fe);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }

            // Reached only after one of the three handled exception types.
            return null;
        }

        /// <summary>
        ///  writes whole parameter list together with the reference device values to CSV-File.
        ///     Now list is in UTF-8 encoding for unicode text.
        /// </summary>
        /// <param name="paramInfo">contains data to parameter list.</param>
        /// <returns>CSVStreamWriter</returns>
        public StreamWriter WriteCSVFileRef(ParameterInfo paramInfo)
        {
            // Same save, temporary switch and restore of the thread culture as in WriteCSVFile.
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Calling CultureInfo.CurrentCulture in a background thread is hanging
                // because it is of type LazyRetrievalProperty and slow to get a value
                CultureInfo.CurrentCulture.ClearCachedData();

                // Workaround for Extended Controls to use the right thread
                // when using the CurrentCulture-property
                CultureInfo tempCulture = null;
                Thread tempThread = new Thread(() => { tempCulture = Thread.CurrentThread.CurrentCulture; });
                tempThread.Start();
                tempThread.Join();
                if (tempCulture != null)
                {
                    Thread.CurrentThread.CurrentCulture = tempCulture;
                }

                // This method reads FileInformation.FullName directly and has no clipboard path.
                // An empty name skips all output and returns null.
                string fileName = paramInfo.FileInformation.FullName;

                if (!string.IsNullOrEmpty(fileName))
                {
                    StringBuilder csvFormatString = new StringBuilder();

                    csvFormatString.AppendFormat(
                        CultureInfo.CurrentCulture,
                        "{0}{1}{2}",
                        Resources.Topic,
                        fileSeparator,
                        Resources.Value);
                    csvFormatString.AppendLine();

                    fileName = AppendInDoubleQuotes(fileName);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.FileName, fileSeparator, fileName);
                    csvFormatString.AppendLine();

                    DateTime currentTime = DateTime.Now;
                    currentTime = Convert.ToDateTime(currentTime.ToString(), CultureSettings.RegionalSettings);
                    string dateTime = currentTime.ToString();
                    dateTime = AppendInDoubleQuotes(dateTime);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.FileDate, fileSeparator, dateTime);
                    csvFormatString.AppendLine();

                    string delimiter = AppendInDoubleQuotes(Resources.FileVersionNo);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.Version, fileSeparator, delimiter);
                    csvFormatString.AppendLine();

                    if (!OEMSettings.HasOEMSettings || OEMSettings.ExportFormatsSettings.CsvExportSettings == null || !OEMSettings.ExportFormatsSettings.CsvExportSettings.ReduceHeader)
                    {
                        string pdbName = AppendInDoubleQuotes(paramInfo.DescriptionName);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.PdbName, fileSeparator, pdbName);
                        csvFormatString.AppendLine();

                        string pdbId = AppendInDoubleQuotes(paramInfo.PdbId);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.PdbId, fileSeparator, pdbId);
                        csvFormatString.AppendLine();

                        // Reference-device rows reuse the normal labels with the
                        // ReferecnceDevicePraefix resource placed in front.
                        string refPdbName = AppendInDoubleQuotes(paramInfo.DescriptionNameRef);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.ReferecnceDevicePraefix + Resources.PdbName, fileSeparator, refPdbName);
                        csvFormatString.AppendLine();

                        string refPdbId = AppendInDoubleQuotes(paramInfo.PdbIdRef);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.ReferecnceDevicePraefix + Resources.PdbId, fileSeparator, refPdbId);
                        csvFormatString.AppendLine();

                        string userName = Resources.ToolName + "/" + Environment.UserName;
                        userName = AppendInDoubleQuotes(userName);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.User, fileSeparator, userName);
                        csvFormatString.AppendLine();

                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.Encoding, fileSeparator, encodingType);
                        csvFormatString.AppendLine();

                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.CultureName, fileSeparator, this.cultureName);
                        csvFormatString.AppendLine();

                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.CurrentTimeZone, fileSeparator, LocalizedTimeZoneName.GetLocalizedName(TimeZone.CurrentTimeZone, CultureSettings.Language));
                        csvFormatString.AppendLine();
                    }

                    string controllerName = AppendInDoubleQuotes(paramInfo.ProductName);
                    // The product name is labelled ControllerName here, not DeviceType as in the
                    // single-device export.
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.ControllerName, fileSeparator, controllerName);
                    csvFormatString.AppendLine();

                    string refControllerName = AppendInDoubleQuotes(paramInfo.ProductNameRef);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.ReferecnceDevicePraefix + Resources.ControllerName, fileSeparator, refControllerName);
                    csvFormatString.AppendLine();

                    string deviceDisplayName = AppendInDoubleQuotes(paramInfo.DeviceDisplayName);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.DeviceDisplayName, fileSeparator, deviceDisplayName);
                    csvFormatString.AppendLine();

                    string refDeviceDisplayName = AppendInDoubleQuotes(paramInfo.DeviceDisplayNameRef);
                    csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.ReferecnceDevicePraefix + Resources.DeviceDisplayName, fileSeparator, refDeviceDisplayName);
                    csvFormatString.AppendLine();

                    if (paramInfo.ParameterValues != null)
                    {
                        string paramCount = AppendInDoubleQuotes(paramInfo.ParameterValues.Count().ToString(CultureSettings.RegionalSettings));
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}{2}", Resources.ParameterCount, fileSeparator, paramCount);
                        csvFormatString.AppendLine();
                    }

                    // Two blank lines separate header and table here, one more than in
                    // WriteCSVFile.
                    csvFormatString.AppendLine();
                    csvFormatString.AppendLine();

                    // The table needs at least one main-device value. A reference list without
                    // main values gives the no-data text, even if the reference list has entries.
                    if (paramInfo.ParameterValues != null && paramInfo.ParameterValues.Any())
                    {
                        bool isIndexList = (paramInfo.ParameterValues.First().Parameter.Id as IndexId) != null;
                        if (isIndexList)
                        {
                            csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Index);
                            csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Subindex);
                        }
                        else
                        {
                            csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Code);
                            csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Subcode);
                        }

                        // Unlike WriteCSVFile, every device title here ends with a separator, the
                        // last one included, because the 13 reference titles follow on the same
                        // line. The reference block ends with a separator too, so the title line
                        // ends with one.
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Value);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.RawValue);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.RawHexValue);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ParameterType);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Text);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Unit);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Min);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Max);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.FactoryPresetValue);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ControllerInhibit);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.Access);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ValueNonNumeric);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.FactoryPresetValueNonNumeric);

                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.Value);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.RawValue);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.RawHexValue);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.ParameterType);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.Text);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.Unit);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.Min);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.Max);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.FactoryPresetValue);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.ControllerInhibit);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.Access);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.ValueNonNumeric);
                        csvFormatString.AppendFormat(CultureInfo.CurrentCulture, "{1}{0}", fileSeparator, Resources.ReferecnceDevicePraefix + Resources.FactoryPresetValueNonNumeric);
                        csvFormatString.AppendLine();

                        // Both lists are keyed and ordered by ParameterId. A repeated id keeps its
                        // last value.
                        var sortedParameter = new SortedList<ParameterId, IParameterValue>();
                        var sortedRefParameter = new SortedList<ParameterId, IParameterValue>();

                        foreach (IParameterValue parameterValue in paramInfo.ParameterValues)
                        {
                            sortedParameter[parameterValue.Parameter.Id] = parameterValue;
                        }

                        // A null reference list leaves sortedRefParameter empty, so every row gets
                        // only the device cells and no reference-only rows follow.
                        if (paramInfo.ParameterValuesRef != null)
                        {
                            foreach (IParameterValue parameterValue in paramInfo.ParameterValuesRef)
                            {
                                sortedRefParameter[parameterValue.Parameter.Id] = parameterValue;
                            }
                        }

                        // Rows follow the main device's id order, one line per main value.
                        foreach (IParameterValue parameterValue in sortedParameter.Values)
                        {
                            // Values are paired by IdString rather than by ParameterId equality,
                            // using a scan of the reference list for each row. Without a match,
                            // FirstOrDefault yields a default pair whose Value is null, and
                            // CreateValueRefLine then writes nothing after the device cells.
                            IParameterValue parameterValueRef = sortedRefParameter.FirstOrDefault(o => o.Key.IdString == parameterValue.Parameter.Id.IdString).Value;

                            this.CreateValueLine(parameterValue, isIndexList, csvFormatString);
                            this.CreateValueRefLine(parameterValueRef, csvFormatString);
                            csvFormatString.AppendLine();
                        }

                        // Reference values whose IdString is absent from the main list are
                        // gathered so they still appear, after all main rows and in reference id
                        // order. Add cannot meet a repeated key here, because the keys come from
                        // another SortedList.
                        var missingParameterValuesRefs = new SortedList<ParameterId, IParameterValue>();
                        foreach (var parameterValueRef in sortedRefParameter)
                        {
                            if (!sortedParameter.Any(o => o.Key.IdString == parameterValueRef.Key.IdString))
                            {
                                missingParameterValuesRefs.Add(parameterValueRef.Key, parameterValueRef.Value);
                            }
                        }

                        foreach (var parameterValueRef in missingParameterValuesRefs)
                        {
                            if (parameterValueRef.Value != null)
                            {
                                // The device half of such a row holds only the id cells taken from
                                // the reference value, followed by empty cells. This keeps the
                                // reference cells under their own titles.
                                this.CreateMissingValueLine(parameterValueRef.Value, isIndexList, csvFormatString);
                                this.CreateValueRefLine(parameterValueRef.Value, csvFormatString);
                                csvFormatString.AppendLine();
                            }
                        }
                    }
                    else
                    {
                        csvFormatString.AppendLine();
                        csvFormatString.AppendFormat("{0}", Resources.NoParamDataAvailable);
                    }

                    // Same single write as the file path of WriteCSVFile. The caller owns the
                    // returned writer and must close it.
                    StreamWriter csvWriter = new StreamWriter(paramInfo.FileInformation.FullName, false, Encoding.UTF8);
                    csvWriter.WriteLine(csvFormatString.ToString());
                    csvFormatString = null;
                    return csvWriter;
                }
            }
            catch (IOException ioe)
            {
                MessageBox.Show(Resources.DiskFullError, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.DiskFullError, ioe);
            }
            catch (UnauthorizedAccessException uae)
            {
                MessageBox.Show(Resources.FilesWriteProtected, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.FilesWriteProtected, uae);
            }
            catch (FormatException fe)
            {
                MessageBox.Show(Resources.FileWriteError, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.FileWriteError, fe);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }

            // Reached after a handled exception or when the file name is empty.
            return null;
        }

        /// <summary>
        /// Writes the device half of a comparison row for a parameter known only to the reference
        /// device. The id cells come from the reference value, formatted as in CreateValueLine,
        /// followed by 13 empty cells, so the row keeps 15 device columns before the reference
        /// cells.
        /// </summary>
        private void CreateMissingValueLine(IParameterValue parameterValue, bool isIndexList, StringBuilder csvFormatString)
        {
            // ParameterIdLeft and ParameterIdRight select the two parts of the id, index and
            // subindex or code and subcode. Both are written with the invariant culture.
            int index = FormatUtil.GetIndexSubIndexOrCodeSubCode(parameterValue, ParameterInformation.ParameterIdLeft);
            int subindex = FormatUtil.GetIndexSubIndexOrCodeSubCode(parameterValue, ParameterInformation.ParameterIdRight);
            string paramIdIndex = index.ToString(CultureInfo.InvariantCulture);
            string paramIdSubIndex = subindex.ToString(CultureInfo.InvariantCulture);
            if (isIndexList)
            {
                var indexParameter = parameterValue.Parameter as IIndexParameter;
                if (indexParameter != null)
                {
                    // X4 pads to at least four upper-case hex digits. An index of 24 becomes
                    // 0x0018, and one of 8192 becomes 0x2000.
                    string hexIndexValue = string.Format(CultureSettings.RegionalSettings, "0x{0:X4}", indexParameter.Index);
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, hexIndexValue);
                }
                else
                {
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramIdIndex);
                }
            }
            else
            {
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramIdIndex);
            }

            csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramIdSubIndex);

            // value 
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // raw value
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // raw hex value
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // parameter type 
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // param text
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // units
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // lowLimit
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // highLimit
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // factory preset value
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // Inhibit
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // Access
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // value non numeric
            csvFormatString.AppendFormat("{0}", fileSeparator);

            // factory value non numeric
            csvFormatString.AppendFormat("{0}", fileSeparator);
        }

        /// <summary>
        /// Writes the 15 device cells of a comparison row, each followed by the separator. It uses
        /// the same rules as WriteParameterData, with its fall back to the numeric index when an
        /// index-list entry is not an IIndexParameter.
        /// </summary>
        private void CreateValueLine(IParameterValue parameterValue, bool isIndexList, StringBuilder csvFormatString)
        {
            int index = FormatUtil.GetIndexSubIndexOrCodeSubCode(parameterValue, ParameterInformation.ParameterIdLeft);
            int subindex = FormatUtil.GetIndexSubIndexOrCodeSubCode(parameterValue, ParameterInformation.ParameterIdRight);
            string paramIdIndex = index.ToString(CultureInfo.InvariantCulture);
            string paramIdSubIndex = subindex.ToString(CultureInfo.InvariantCulture);

            // DisplayName and Unit may be null; either gives an empty cell.
            string paramName = parameterValue.Parameter.DisplayName != null ? parameterValue.Parameter.DisplayName.ToString(CultureInfo.InvariantCulture) : string.Empty;
            string paramUnit = parameterValue.Parameter.Unit != null ? parameterValue.Parameter.Unit.ToString(CultureInfo.InvariantCulture) : string.Empty;
            // IsCinhDependent fills the controller-inhibit column. The bool is written later as
            // True or False.
            bool inhibit = parameterValue.Parameter.Attributes.IsCinhDependent();
            string strParameterType = this.GetParameterType(parameterValue.Parameter);

            paramName = AppendInDoubleQuotes(paramName);
            paramUnit = AppendInDoubleQuotes(paramUnit);
            strParameterType = AppendInDoubleQuotes(strParameterType);

            if (isIndexList)
            {
                var indexParameter = parameterValue.Parameter as IIndexParameter;
                if (indexParameter != null)
                {
                    string hexIndexValue = string.Format(CultureSettings.RegionalSettings, "0x{0:X4}", indexParameter.Index);
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, hexIndexValue);
                }
                else
                {
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramIdIndex);
                }
            }
            else
            {
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramIdIndex);
            }

            csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramIdSubIndex);

            // With an allowed-value list as option, the Value cell holds the raw value and the
            // non-numeric cell holds its text. For example, Value 1 with text On gives the cells 1
            // and On. With any other option, the Value cell takes ValueText and the non-numeric
            // cell stays empty.
            IAllowedValueList allowedValueList = parameterValue.Parameter.Option as IAllowedValueList;

            string strValue = null;
            string strFactoryPresetVal = string.Empty;
            string strParamText = null;
            string strParamTextFactPres = string.Empty;

            // The factory preset cells are filled only when a default value exists and the
            // parameter is both writable and downloadable. Otherwise they stay empty strings.
            IParameterValue factoryDefaultValue = parameterValue.Parameter.DefaultValue;

            if (allowedValueList != null)
            {
                strValue = parameterValue.Value != null ? parameterValue.Value.ToString() : string.Empty;
                strParamText = parameterValue.Value != null ? parameterValue.ValueText : string.Empty;

                if (factoryDefaultValue != null && parameterValue.Parameter.Attributes.HasWriteAccess() && parameterValue.Parameter.Attributes.IsDownloadable())
                {
                    strFactoryPresetVal = factoryDefaultValue.Value != null ? factoryDefaultValue.Value.ToString() : string.Empty;
                    strParamTextFactPres = factoryDefaultValue.Value != null ? factoryDefaultValue.ValueText : string.Empty;
                }
            }
            else
            {
                strValue = parameterValue.ValueText ?? string.Empty;
                strParamText = string.Empty;

                if (factoryDefaultValue != null && parameterValue.Parameter.Attributes.HasWriteAccess() && parameterValue.Parameter.Attributes.IsDownloadable())
                {
                    strFactoryPresetVal = factoryDefaultValue.Value != null ? factoryDefaultValue.ValueText : string.Empty;
                    strParamTextFactPres = string.Empty;
                }
            }

            // Quoting is decided before line feeds are removed, so a value keeps any quoting it
            // got for a quote or separator even after losing its line feeds.
            strValue = AppendInDoubleQuotes(strValue);
            strValue = RemoveNewLine(strValue);
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, strValue);

            // raw value
            string rawValue = parameterValue.GetFormattedDeviceValueText(NumberFormat.Decimal);
            // Decimal device value text from GetFormattedDeviceValueText, handled in the same
            // order as the Value cell: quoting first, then line-feed removal.
            rawValue = AppendInDoubleQuotes(rawValue);
            rawValue = RemoveNewLine(rawValue);
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, rawValue);

            // raw hex value
            string rawHexValue = parameterValue.GetFormattedDeviceValueText(NumberFormat.Hexadecimal);
            // For the hex cell the order is reversed: line feeds are removed first, then quoting
            // is applied.
            rawHexValue = RemoveNewLine(rawHexValue);
            rawHexValue = AppendInDoubleQuotes(rawHexValue);
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, rawHexValue);

            // parameter type 
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, strParameterType);

            // param name
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramName);

            // units
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramUnit);

            // Limits are filled only for linear-value options. They are written from LowLimit and
            // HighLimit as display text, without quoting.
            var linearValue = parameterValue.Parameter.Option as ILinearValue;

            string lowLimit = null;
            string highLimit = null;

            if (linearValue != null)
            {
                lowLimit = linearValue.LowLimit.ValueText;
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, lowLimit);

                highLimit = linearValue.HighLimit.ValueText;
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, highLimit);
            }
            else
            {
                lowLimit = string.Empty;
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, lowLimit);

                highLimit = string.Empty;
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, highLimit);
            }

            strFactoryPresetVal = AppendInDoubleQuotes(strFactoryPresetVal);
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, strFactoryPresetVal);

            // Inhibit
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, inhibit);

            // Access
            if (parameterValue.Parameter.Attributes.HasReadAccess() && parameterValue.Parameter.Attributes.HasWriteAccess())
            {
                // Read and write both set gives RW. The branches below give R or W when only one
                // is set, and an empty cell when neither is.
                csvFormatString.AppendFormat("RW{0}", fileSeparator);
            }
            else if (parameterValue.Parameter.Attributes.HasReadAccess() && !parameterValue.Parameter.Attributes.HasWriteAccess())
            {
                csvFormatString.AppendFormat("R{0}", fileSeparator);
            }
            else if (parameterValue.Parameter.Attributes.HasWriteAccess() && !parameterValue.Parameter.Attributes.HasReadAccess())
            {
                csvFormatString.AppendFormat("W{0}", fileSeparator);
            }
            else
            {
                csvFormatString.AppendFormat("{0}", fileSeparator);
            }

            // value non numeric
            strParamText = AppendInDoubleQuotes(strParamText);
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, strParamText);

            // factory value non numeric
            strParamTextFactPres = AppendInDoubleQuotes(strParamTextFactPres);
            // This last cell also ends with a separator, because the reference cells follow on the
            // same line.
            csvFormatString.AppendFormat("{1}{0}", fileSeparator, strParamTextFactPres);
        }

        /// <summary>
        /// Writes the 13 reference-device cells, from Value to factory non-numeric. It uses the
        /// same content rules as CreateValueLine but has no id cells, since the device half already
        /// holds them. For a null value nothing is written, so a row without a reference match ends
        /// after the device cells.
        /// </summary>
        private void CreateValueRefLine(IParameterValue parameterValueRef, StringBuilder csvFormatString)
        {
            if (parameterValueRef != null)
            {
                string paramName = parameterValueRef.Parameter.DisplayName != null ? parameterValueRef.Parameter.DisplayName.ToString(CultureInfo.InvariantCulture) : string.Empty;
                string paramUnit = parameterValueRef.Parameter.Unit != null ? parameterValueRef.Parameter.Unit.ToString(CultureInfo.InvariantCulture) : string.Empty;
                bool inhibit = parameterValueRef.Parameter.Attributes.IsCinhDependent();
                string strParameterType = this.GetParameterType(parameterValueRef.Parameter);

                paramName = AppendInDoubleQuotes(paramName);
                paramUnit = AppendInDoubleQuotes(paramUnit);
                strParameterType = AppendInDoubleQuotes(strParameterType);

                IAllowedValueList allowedValueList = parameterValueRef.Parameter.Option as IAllowedValueList;

                string strValue = null;
                string strFactoryPresetVal = string.Empty;
                string strParamText = null;
                string strParamTextFactPres = string.Empty;

                IParameterValue factoryDefaultValue = parameterValueRef.Parameter.DefaultValue;

                // The allowed-value choice is made from the reference parameter's own option, so
                // the two halves of a row can follow different rules if the devices define the
                // parameter differently.
                if (allowedValueList != null)
                {
                    strValue = parameterValueRef.Value != null ? parameterValueRef.Value.ToString() : string.Empty;
                    strParamText = parameterValueRef.Value != null ? parameterValueRef.ValueText : string.Empty;

                    if (factoryDefaultValue != null && parameterValueRef.Parameter.Attributes.HasWriteAccess() && parameterValueRef.Parameter.Attributes.IsDownloadable())
                    {
                        strFactoryPresetVal = factoryDefaultValue.Value != null ? factoryDefaultValue.Value.ToString() : string.Empty;
                        strParamTextFactPres = factoryDefaultValue.Value != null ? factoryDefaultValue.ValueText : string.Empty;
                    }
                }
                else
                {
                    strValue = parameterValueRef.ValueText ?? string.Empty;
                    strParamText = string.Empty;

                    if (factoryDefaultValue != null && parameterValueRef.Parameter.Attributes.HasWriteAccess() && parameterValueRef.Parameter.Attributes.IsDownloadable())
                    {
                        strFactoryPresetVal = factoryDefaultValue.Value != null ? factoryDefaultValue.ValueText : string.Empty;
                        strParamTextFactPres = string.Empty;
                    }
                }

                // Quoting first, then line-feed removal, the same order as the device-side Value
                // cell.
                strValue = AppendInDoubleQuotes(strValue);
                strValue = RemoveNewLine(strValue);
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, strValue);

                // raw value
                string rawValue = parameterValueRef.GetFormattedDeviceValueText(NumberFormat.Decimal);
                rawValue = AppendInDoubleQuotes(rawValue);
                rawValue = RemoveNewLine(rawValue);
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, rawValue);

                // raw hex value
                string rawHexValue = parameterValueRef.GetFormattedDeviceValueText(NumberFormat.Hexadecimal);
                rawHexValue = RemoveNewLine(rawHexValue);
                rawHexValue = AppendInDoubleQuotes(rawHexValue);
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, rawHexValue);

                // parameter type 
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, strParameterType);

                // param name
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramName);

                // units
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, paramUnit);

                var linearValue = parameterValueRef.Parameter.Option as ILinearValue;

                string lowLimit = null;
                string highLimit = null;

                // Reference limits come from the reference parameter's linear option, so they can
                // differ from the device-side limits in the same row.
                if (linearValue != null)
                {
                    lowLimit = linearValue.LowLimit.ValueText;
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, lowLimit);

                    highLimit = linearValue.HighLimit.ValueText;
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, highLimit);
                }
                else
                {
                    lowLimit = string.Empty;
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, lowLimit);

                    highLimit = string.Empty;
                    csvFormatString.AppendFormat("{1}{0}", fileSeparator, highLimit);
                }

                strFactoryPresetVal = AppendInDoubleQuotes(strFactoryPresetVal);
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, strFactoryPresetVal);

                // Inhibit
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, inhibit);

                // Access
                if (parameterValueRef.Parameter.Attributes.HasReadAccess() && parameterValueRef.Parameter.Attributes.HasWriteAccess())
                {
                    // Access text follows the same RW, R, W or empty rule as the device half.
                    csvFormatString.AppendFormat("RW{0}", fileSeparator);
                }
                else if (parameterValueRef.Parameter.Attributes.HasReadAccess() && !parameterValueRef.Parameter.Attributes.HasWriteAccess())
                {
                    csvFormatString.AppendFormat("R{0}", fileSeparator);
                }
                else if (parameterValueRef.Parameter.Attributes.HasWriteAccess() && !parameterValueRef.Parameter.Attributes.HasReadAccess())
                {
                    csvFormatString.AppendFormat("W{0}", fileSeparator);
                }
                else
                {
                    csvFormatString.AppendFormat("{0}", fileSeparator);
                }

                // value non numeric
                strParamText = AppendInDoubleQuotes(strParamText);
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, strParamText);

                // factory value non numeric
                strParamTextFactPres = AppendInDoubleQuotes(strParamTextFactPres);
                // Ends with a separator like every cell before it, so a comparison row with a
                // reference match finishes with a trailing separator.
                csvFormatString.AppendFormat("{1}{0}", fileSeparator, strParamTextFactPres);
            }
        }

        /// <summary>
        /// Deletes line-feed characters only; carriage returns stay, so "a\r\nb" becomes "a\rb".
        /// The value must not be null, because Contains throws NullReferenceException on a null
        /// string.
        /// </summary>
        private string RemoveNewLine(string value)
        {
            if (value.Contains("\n"))
            {
                value = value.Replace("\n", "");
            }

            return value;
        }

        /// <summary>
        /// Write all service parameters to a CSV file or the clipboard
        /// </summary>
        /// <param name="paramInfo">contains data to parameter list</param>
        /// <returns>File StreamWriter</returns>
        public StreamWriter WriteServiceParameterFile(ParameterInfo paramInfo)
        {
            StreamWriter csvWriter = null;
            try
            {
                // Always takes the single-device layout and ignores any reference values. The
                // writer is returned still open, or null after clipboard output or a reported
                // failure. Closing it is the caller's job, unlike WriteParameterFile, which closes
                // the writer itself.
                csvWriter = this.WriteCSVFile(paramInfo);
            }
            catch (IOException ioe)
            {
                MessageBox.Show(Resources.DiskFullError, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.DiskFullError, ioe);
            }
            catch (UnauthorizedAccessException uae)
            {
                MessageBox.Show(Resources.FilesWriteProtected, Resources.CsvExportError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tracing.Exception(Resources.FilesWriteProtected, uae);
            }

            return csvWriter;
        }

        /// <summary>
        /// Write all parameters sorted from a dictionary to a string builder
        /// </summary>
        /// <param name="sortedValues">contains sorted parameters</param>
        /// <param name="csvFormatValue">contains all parameters in csv format for csv file</param>
        /// <param name="isIndexList">contains if it is an index list</param>
        public void WriteParameterData(SortedList<ParameterId, IParameterValue> sortedValues, StringBuilder csvFormatValue, bool isIndexList)
        {
            // Each value becomes one line of 15 cells, in the order of the column titles written
            // by WriteCSVFile. The values come from the SortedList, so lines follow ParameterId
            // order.
            foreach (var parameterValue in sortedValues.Values)
            {
                int index = FormatUtil.GetIndexSubIndexOrCodeSubCode(parameterValue, ParameterInformation.ParameterIdLeft);
                int subindex = FormatUtil.GetIndexSubIndexOrCodeSubCode(parameterValue, ParameterInformation.ParameterIdRight);
                // The invariant culture keeps the id digits free of regional formatting. For
                // example, code 5 with subcode 0 gives the cells 5 and 0.
                string paramIdIndex = index.ToString(CultureInfo.InvariantCulture);
                string paramIdSubIndex = subindex.ToString(CultureInfo.InvariantCulture);

                string paramName = parameterValue.Parameter.DisplayName != null ? parameterValue.Parameter.DisplayName.ToString(CultureInfo.InvariantCulture) : string.Empty;
                string paramUnit = parameterValue.Parameter.Unit != null ? parameterValue.Parameter.Unit.ToString(CultureInfo.InvariantCulture) : string.Empty;
                bool inhibit = parameterValue.Parameter.Attributes.IsCinhDependent();
                // GetParameterType yields names such as UNSIGNED_16 or BITFIELD_16. Like the name
                // and unit, the result is quoted only if it contains the separator or a quote.
                string strParameterType = this.GetParameterType(parameterValue.Parameter);

                paramName = AppendInDoubleQuotes(paramName);
                paramUnit = AppendInDoubleQuotes(paramUnit);
                strParameterType = AppendInDoubleQuotes(strParameterType);

                // Index parameters take the hex index cell even in a code list, so one export can
                // mix both id styles. An index-list entry that is not an IIndexParameter writes its
                // numeric index.
                if (isIndexList || FormatUtil.IsIndexParameter(parameterValue))
                {
                    var indexParameter = parameterValue.Parameter as IIndexParameter;
                    if (indexParameter != null)
                    {
                        string hexIndexValue = string.Format(CultureSettings.RegionalSettings, "0x{0:X4}", indexParameter.Index);
                        csvFormatValue.AppendFormat("{1}{0}", fileSeparator, hexIndexValue);
                    }
                    else
                    {
                        csvFormatValue.AppendFormat("{1}{0}", fileSeparator, paramIdIndex);
                    }
                }
                else
                {
                    csvFormatValue.AppendFormat("{1}{0}", fileSeparator, paramIdIndex);
                }

                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, paramIdSubIndex);

                IAllowedValueList allowedValueList = parameterValue.Parameter.Option as IAllowedValueList;

                string strValue = null;
                string strFactoryPresetVal = string.Empty;
                string strParamText = null;
                string strParamTextFactPres = string.Empty;

                IParameterValue factoryDefaultValue = parameterValue.Parameter.DefaultValue;

                // Example with an allowed-value list: Value 3 with text Fast, writable and
                // downloadable, and a default of 1 with text Slow. The Value cell is 3, the
                // factory cell 1, and the two non-numeric cells Fast and Slow.
                if (allowedValueList != null)
                {
                    strValue = parameterValue.Value != null ? parameterValue.Value.ToString() : string.Empty;
                    strParamText = parameterValue.Value != null ? parameterValue.ValueText : string.Empty;

                    if (factoryDefaultValue != null && parameterValue.Parameter.Attributes.HasWriteAccess() && parameterValue.Parameter.Attributes.IsDownloadable())
                    {
                        strFactoryPresetVal = factoryDefaultValue.Value != null ? factoryDefaultValue.Value.ToString() : string.Empty;
                        strParamTextFactPres = factoryDefaultValue.Value != null ? factoryDefaultValue.ValueText : string.Empty;
                    }
                }
                else
                {
                    // Without an allowed-value list, for example ValueText 12.5 and a default
                    // whose text is 10.0, the Value cell gets 12.5 and the factory cell 10.0, and
                    // both non-numeric cells stay empty. A culture whose decimal mark equals the
                    // separator causes these cells to be quoted.
                    strValue = parameterValue.ValueText ?? string.Empty;
                    strParamText = string.Empty;

                    if (factoryDefaultValue != null && parameterValue.Parameter.Attributes.HasWriteAccess() && parameterValue.Parameter.Attributes.IsDownloadable())
                    {
                        strFactoryPresetVal = factoryDefaultValue.Value != null ? factoryDefaultValue.ValueText : string.Empty;
                        strParamTextFactPres = string.Empty;
                    }
                }

                strValue = AppendInDoubleQuotes(strValue);
                strValue = RemoveNewLine(strValue);
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, strValue);

                // raw value
                string rawValue = parameterValue.GetFormattedDeviceValueText(NumberFormat.Decimal);
                rawValue = AppendInDoubleQuotes(rawValue);
                rawValue = RemoveNewLine(rawValue);
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, rawValue);

                // raw hex value
                string rawHexValue = parameterValue.GetFormattedDeviceValueText(NumberFormat.Hexadecimal);
                rawHexValue = RemoveNewLine(rawHexValue);
                rawHexValue = AppendInDoubleQuotes(rawHexValue);
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, rawHexValue);

                // parameter type 
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, strParameterType);

                // param name
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, paramName);

                // units
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, paramUnit);

                var linearValue = parameterValue.Parameter.Option as ILinearValue;

                string lowLimit = null;
                string highLimit = null;

                // Limits appear as display text, for example 0 and 100 for a range from 0 to 100.
                // For other options both limit cells are empty but still separated.
                if (linearValue != null)
                {
                    lowLimit = linearValue.LowLimit.ValueText;
                    csvFormatValue.AppendFormat("{1}{0}", fileSeparator, lowLimit);

                    highLimit = linearValue.HighLimit.ValueText;
                    csvFormatValue.AppendFormat("{1}{0}", fileSeparator, highLimit);
                }
                else
                {
                    lowLimit = string.Empty;
                    csvFormatValue.AppendFormat("{1}{0}", fileSeparator, lowLimit);

                    highLimit = string.Empty;
                    csvFormatValue.AppendFormat("{1}{0}", fileSeparator, highLimit);
                }

                strFactoryPresetVal = AppendInDoubleQuotes(strFactoryPresetVal);
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, strFactoryPresetVal);

                // Inhibit
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, inhibit);

                // Access
                if (parameterValue.Parameter.Attributes.HasReadAccess() && parameterValue.Parameter.Attributes.HasWriteAccess())
                {
                    csvFormatValue.AppendFormat("RW{0}", fileSeparator);
                }
                else if (parameterValue.Parameter.Attributes.HasReadAccess() && !parameterValue.Parameter.Attributes.HasWriteAccess())
                {
                    csvFormatValue.AppendFormat("R{0}", fileSeparator);
                }
                else if (parameterValue.Parameter.Attributes.HasWriteAccess() && !parameterValue.Parameter.Attributes.HasReadAccess())
                {
                    csvFormatValue.AppendFormat("W{0}", fileSeparator);
                }
                else
                {
                    csvFormatValue.AppendFormat("{0}", fileSeparator);
                }

                // value non numeric
                strParamText = AppendInDoubleQuotes(strParamText);
                csvFormatValue.AppendFormat("{1}{0}", fileSeparator, strParamText);

                // factory value non numeric
                strParamTextFactPres = AppendInDoubleQuotes(strParamTextFactPres);
                // No trailing separator after the last cell, matching the last column title.
                // AppendLine then closes the line.
                csvFormatValue.AppendFormat("{0}", strParamTextFactPres);
                csvFormatValue.AppendLine();
            }
        }

        #endregion Methods
    }
}
