/*
 * Computes checksums for a safety option's parameters by turning each parameter into a sequence of
 * texts and passing them, one after another, to the injected checksum calculation. Each step takes
 * the previous result as its seed. For each checksum, one overload reads the parsed description
 * and another reads the document element. The private helpers bring both into the same text form:
 * booleans as 1 and 0, invariant-culture numbers and the document's data type names. A further
 * names overload replaces each text with its translation from a resource document.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Parameters;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.DescriptionManager
{
    /// <summary>
    /// Calculates the three checksums of a safety option description, either from the parsed
    /// description or from the document it was read from; both give the same checksum for the
    /// same content. Each checksum chains the parameters' texts in document order:
    /// parameters: id, data type and limits or select values; defaults: id and default value;
    /// names: id, name, description and unit.
    /// </summary>
    internal class CRCCalculator
    {
        private readonly IChecksumCalculation checksumCalculation;

        public CRCCalculator(IChecksumCalculation checksumCalculation)
        {
            this.checksumCalculation = checksumCalculation;
        }

        public Checksum CalculateParameterCRC(ISafetyOptionDescription description)
        {
            // Each parameter adds its id and type name, then its range texts. For example, limits
            // 0 to 10 with step 1 add "0", "10" and "1", so that parameter contributes five texts
            // in all.
            return Chain(description.Parameters.SelectMany(p => new[] { p.Id, DataTypeName(p.DataType) }.Concat(RangeTexts(p.ValueRange))));
        }

        public Checksum CalculateParameterCRC(SafetyDocumentElement document)
        {
            // A missing DataType element yields null, which Chain hashes as an empty string.
            return Chain(Parameters(document).SelectMany(p => new[] { p.Id, p.DataType?.Value }.Concat(RangeTexts(p))));
        }

        public Checksum CalculateParameterDefaultsCRC(ISafetyOptionDescription description)
        {
            return Chain(description.Parameters.SelectMany(p => new[] { p.Id, ValueText(p.DefaultValue) }));
        }

        public Checksum CalculateParameterDefaultsCRC(SafetyDocumentElement document)
        {
            return Chain(Parameters(document).SelectMany(p => new[] { p.Id, p.DefaultValue?.Value }));
        }

        public Checksum CalculateParameterNamesCRC(ISafetyOptionDescription description)
        {
            return Chain(description.Parameters.SelectMany(p => new[] { p.Id, p.DisplayName, p.Description, p.Unit }));
        }

        /// <summary>The names as the document itself holds them.</summary>
        public Checksum CalculateParameterNamesCRC(SafetyDocumentElement document)
        {
            return Chain(Parameters(document).SelectMany(p => new[] { p.Id, p.ParameterName?.Text, p.ParameterDescription?.Text, p.Unit?.Text }));
        }

        /// <summary>The names as a resource document translates them.</summary>
        public Checksum CalculateParameterNamesCRC(SafetyDocumentElement document, SafetyDocumentElement resource)
        {
            // Takes the first resource text whose TextId equals the element's TextId. Resource
            // entries without an id never match, and an element with no match keeps its own text.
            // A missing element yields null.
            Func<TextElement, string> text = t => t == null ? null : (resource.Texts.FirstOrDefault(r => r.TextId != null && r.TextId == t.TextId) ?? t).Text;
            return Chain(Parameters(document).SelectMany(p => new[] { p.Id, text(p.ParameterName), text(p.ParameterDescription), text(p.Unit) }));
        }

        private static IEnumerable<SafetyParameterElement> Parameters(SafetyDocumentElement document)
        {
            // A document without a safety option or parameter list yields no parameters, so each
            // checksum falls through to Chain's empty-input result.
            return document.SafetyOption?.ParameterList?.SafetyParameters ?? Enumerable.Empty<SafetyParameterElement>();
        }

        private static IEnumerable<string> RangeTexts(IParameterValueRange range)
        {
            // Limits are checked first, so a range that is both a value range and a select list
            // contributes only its three limit texts.
            if (range is IValueRange limits)
            {
                return new[] { ValueText(limits.Minimum), ValueText(limits.Maximum), ValueText(limits.ValueStep) };
            }

            return range is ISelectList selectList ? selectList.Values.Select(ValueText) : Enumerable.Empty<string>();
        }

        private static IEnumerable<string> RangeTexts(SafetyParameterElement parameter)
        {
            // As with the description side, limits take precedence over a select list, and a
            // parameter with neither adds no range texts.
            if (parameter.Limits != null)
            {
                return new[] { parameter.Limits.LowLimit, parameter.Limits.HighLimit, parameter.Limits.Step };
            }

            return parameter.SelectList?.SelectTexts.Select(s => s.Value) ?? Enumerable.Empty<string>();
        }

        /// <summary>Values are written as the document writes them: booleans as 1 and 0.</summary>
        private static string ValueText(object value)
        {
            // Invariant culture keeps the text independent of user settings: 2.5 stays "2.5" where
            // a German culture would give "2,5".
            return value is bool flag ? (flag ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The data type as the document names it.</summary>
        private static string DataTypeName(ParameterDataType dataType)
        {
            switch (dataType)
            {
                case ParameterDataType.Boolean: return "BOOLEAN";
                case ParameterDataType.Unsigned8: return "UNSIGNED_8";
                case ParameterDataType.Unsigned16: return "UNSIGNED_16";
                case ParameterDataType.Unsigned32: return "UNSIGNED_32";
                case ParameterDataType.Unsigned64: return "UNSIGNED_64";
                case ParameterDataType.Integer16: return "INTEGER_16";
                case ParameterDataType.Integer32: return "INTEGER_32";
                case ParameterDataType.Integer64: return "INTEGER_64";
                // Any other type falls back to the enum member's own name.
                default: return dataType.ToString();
            }
        }

        private Checksum Chain(IEnumerable<string> texts)
        {
            // Starts from null, so the first text's checksum is calculated with no seed.
            Checksum checksum = null;
            foreach (string text in texts)
            {
                checksum = checksumCalculation.CalculateChecksum(text ?? string.Empty, checksum);
            }

            // When there are no texts at all, the checksum of an empty byte array is returned
            // instead of null.
            return checksum ?? checksumCalculation.CalculateChecksum(new byte[0]);
        }
    }
}
