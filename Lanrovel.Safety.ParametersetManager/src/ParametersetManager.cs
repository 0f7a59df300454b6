/*
 * Saves, loads, verifies, checksums and exports parameter sets through formatters supplied by MEF.
 * Each stream and checksum operation first asks FormatManager for the formatter matching the
 * description manager's current SafetyOptionDescription, so the formatter can differ between
 * calls. When no formatter is found, the method returns ErrorFormatterNotFound, a null checksum,
 * or a failure without a message in ValidateStreamData. Export instead picks an export formatter
 * by the Description text of the requested ExportFormat, and the chosen formatter does the actual
 * encoding, decoding and checksum work.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using NLog;

namespace Lanrovel.Safety.ParametersetManager
{
    [Export(typeof(IParametersetManager))]
    internal class ParametersetManager : IParametersetManager
    {
        private static readonly Logger Logger = LogManager.GetLogger("ParametersetManager");
        private readonly FormatManager formatManager;
        private readonly IDescriptionManager descriptionManager;

        /// <summary>
        /// MEF builds this instance through the constructor and supplies both collaborators; the
        /// FormatManager instance carries the imported formatter lists.
        /// </summary>
        [ImportingConstructor]
        public ParametersetManager(IDescriptionManager descriptionManager, FormatManager formatManager)
        {
            this.descriptionManager = descriptionManager;
            this.formatManager = formatManager;
        }

        public OperationResult Save(Stream stream, ReadOnlyCollection<IParameterValue> parameterset)
        {
            // An empty parameter set is rejected like a null one, before any formatter lookup.
            if (stream == null || parameterset == null || !parameterset.Any())
            {
                Logger.Trace("ParametersetManager:Save Either stream or parameter set is null or empty");
                return new OperationResult<Stream>(false, null, Resource.ErrorInvalidInput);
            }

            Logger.Trace("ParametersetManager:Save Parameters Count:" + parameterset.Count);

            var formatter = this.formatManager.GetFormatter(this.descriptionManager.SafetyOptionDescription);
            if (formatter == null)
            {
                Logger.Trace("ParametersetManager:Save formatter could not be loaded.");
                return new OperationResult(false, Resource.ErrorFormatterNotFound);
            }

            // Save writes the data and then reads it back to verify it, so the stream must be
            // seekable and readable as well as writable. Seek on a stream that does not support
            // seeking throws NotSupportedException, which is not caught here.
            var operation = formatter.WriteFormat(stream, parameterset);
            if (operation.Success)
            {
                stream.Seek(0, SeekOrigin.Begin); // Move to the start of the stream.
                // Only the Success flag of the read-back result is used, plus its message for the
                // log on failure; the caller gets the generic verification error instead.
                var returnResult = formatter.ReadFormat(stream);
                if (returnResult.Success)
                {
                    stream.Seek(0, SeekOrigin.Begin); // Move to the start of the stream again, just in case.
                    return new OperationResult(true, Resource.Success);
                }

                if (null != Logger)
                {
                    Logger.Trace("ParametersetManager:Save Verificationfailed, error: " + returnResult.Message);
                }

                return new OperationResult(false, Resource.ErrorFailedToVerifySavedParameterset);
            }

            // A failed write goes back to the caller exactly as the formatter reported it, with no
            // verification.
            return operation;
        }

        public OperationResult<IParametersetDump> Load(Stream stream)
        {
            var formatter = this.formatManager.GetFormatter(this.descriptionManager.SafetyOptionDescription);
            if (formatter == null)
            {
                return new OperationResult<IParametersetDump>(false, null, Resource.ErrorFormatterNotFound);
            }

            // The stream is passed on without a null or position check, so the formatter decides
            // how those cases are handled.
            return formatter.ReadFormat(stream);
        }

        public OperationResult VerifyParametersetFile(string filePath)
        {
            var formatter = this.formatManager.GetFormatter(this.descriptionManager.SafetyOptionDescription);
            if (formatter == null)
            {
                return new OperationResult(false, Resource.ErrorFormatterNotFound);
            }

            return formatter.VerifyParametersetFile(filePath);
        }

        /// <summary>
        /// Returns null when no formatter is found, and also whenever the formatter itself returns
        /// null.
        /// </summary>
        public Checksum CalculateChecksum(ReadOnlyCollection<IParameterValue> parameterValues)
        {
            var formatter = this.formatManager.GetFormatter(this.descriptionManager.SafetyOptionDescription);
            Checksum result = null;
            if (formatter != null)
            {
                result = formatter.GetParametersetChecksum(parameterValues);
            }

            return result;
        }

        public OperationResult<Checksum> ValidateStreamData(Stream stream)
        {
            var formatter = this.formatManager.GetFormatter(this.descriptionManager.SafetyOptionDescription);
            if (formatter == null)
            {
                return new OperationResult<Checksum>(false, null);
            }

            // Any stream that is not a MemoryStream is copied into one before it reaches the formatter.
            var memoryStream = stream as MemoryStream;
            // Any other stream type is copied from its current position into a new MemoryStream,
            // which is then rewound to 0. A MemoryStream is passed as it is, at its current
            // position, and a null stream reaches the formatter as null.
            if (memoryStream == null && stream != null)
            {
                memoryStream = new MemoryStream();
                stream.CopyTo(memoryStream);
                memoryStream.Position = 0;
            }

            return formatter.ValidateStreamAndGetChecksum(memoryStream);
        }

        public OperationResult Export(FileInfo fileInfo, ReadOnlyCollection<IParameterValue> parameterset, ExportFormat format)
        {
            if (fileInfo == null || parameterset == null || !parameterset.Any())
            {
                return new OperationResult(false, Resource.ErrorInvalidInput);
            }

            // The enum's Description text must match an export formatter's Name exactly, using
            // ordinal, case-sensitive string Equals.
            var exporter = this.formatManager.GetExportFormatter(GetEnumDescription(format));
            if (exporter == null)
            {
                return new OperationResult(false, Resource.ErrorFormatterNotFound);
            }

            return exporter.ExportFormat(fileInfo, parameterset);
        }

        /// <summary>
        /// Gets an enum value's description from the Description attribute.
        /// </summary>
        /// <param name="value">Input enum value.</param>
        /// <returns>Returns the defined description, else returns the ToString of the value.</returns>
        public static string GetEnumDescription(Enum value)
        {
            // Finds the field named by value.ToString() and reads its DescriptionAttribute. A
            // member marked [Description("X")] gives "X", and an unmarked member gives its own
            // name.
            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(
                typeof(DescriptionAttribute),
                false);

            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
