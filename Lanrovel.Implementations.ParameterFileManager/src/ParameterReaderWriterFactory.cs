/*
 * Picks a concrete format class from a file extension or a format value, so callers get a writer,
 * reader, stream reader or evaluator without naming the classes themselves.
 */
using Lanrovel.Implementations.ParameterFileManager.FileFormats;
using Lanrovel.Model.ParameterFileManager;
using System;
using System.IO;

namespace Lanrovel.Implementations.ParameterFileManager
{
    /// <summary>
    /// Factory class, which returns an instance of a class implementing interface IParameterReaderWrit
    /// depending on the corresponding case
    /// </summary>
    internal class ParameterReaderWriterFactory
    {
        /// <summary>
        /// The extension is lowered so ".CSV" and ".csv" both match. A null FileInformation gives a
        /// null extension, which reaches the default case and throws NotSupportedException.
        /// </summary>
        public static IParameterWriter CreateParameterWriter(ParameterInfo parameterInfo)
        {
            string fileExtension = parameterInfo.FileInformation?.Extension.ToLower();

            switch (fileExtension)
            {
                case ".csv":
                    return new CsvFormat();

                case ".gdc":
                    return new GdcFormat();

                case ".txt":
                    return new TxtFormat();

                case ".xml":
                    return new XmlFormat();

                default:
                    throw new NotSupportedException("The file extension '" + fileExtension + "' is not supported to export a parameter set file.");
            }
        }
        
        /// <summary>
        /// Only GDC and LDA files can be read; any other extension returns null instead of
        /// throwing, so callers must check the result.
        /// </summary>
        public static IParameterFileReader CreateParameterReader(FileInfo file)
        {
            string fileExtension = file.Extension.ToLower();

            switch (fileExtension)
            {
                case ".gdc":
                    return new GdcFormat();
                case ".lda":
                    return new LdaFormat();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only GDC supports reading from a stream; every other format yields null.
        /// </summary>
        public static IParameterStreamReader CreateParameterReader(ParameterSetFileFormat format)
        {
            switch (format)
            {
                case ParameterSetFileFormat.GDC:
                    return new GdcFormat();
                default:
                    return null;
            }
        }

        /// <summary>
        /// LdaFormat's evaluator returns null unless it is given a ParameterFileInfoLda, so the
        /// format value passed here should match the info object later handed to
        /// EvaluateParameters.
        /// </summary>
        public static IParameterEvaluator CreateParameterEvaluator(ParameterSetFileFormat format)
        {
            switch (format)
            {
                case ParameterSetFileFormat.GDC:
                    return new GdcFormat();
                case ParameterSetFileFormat.LDA:
                    return new LdaFormat();
                default:
                    return null;
            }
        }
    }
}
