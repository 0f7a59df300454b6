/*
 * Turns raw parameter values into display text and parses parameter ids into numeric codes.
 * ComputeHexadecimalValue reads a comma-separated list of "0x" tokens and reverses the byte order
 * inside each token. GetIndexSubIndexOrCodeSubCode accepts ids of the form C<decimal>[.<decimal>]
 * or I0x<hex>[.<decimal>] and reports failure through an OperationResult instead of throwing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Lanrovel.Safety.Common;
using Lanrovel.Safety.Model;
using Resource = Lanrovel.Safety.ParametersetManager.Resource;

namespace Lanrovel.Safety.ParametersetManager
{
    public static class FormatUtility
    {
        /// <summary>
        /// Computes the raw hexadecimal value from safe parameter set byte array
        /// </summary>
        /// <param name="rawValueParameter">safe parameter set returned from menu API</param>
        /// <returns>represents Raw value in a byte collection that follows Lanrovel convention</returns>
        internal static string ComputeHexadecimalValue(IParameterValue rawValueParameter)
        {
            // Collects the reversed tokens, each followed by a space that the final TrimEnd
            // removes from the last one. A null parameter or a null value string gives an empty
            // result.
            var hexValue = new StringBuilder();

            if (rawValueParameter != null)
            {
                var rawValue = Converter.GetValueString(rawValueParameter.Value);
                if (rawValue != null)
                {
                    var rawBytes = rawValue.Split(',');
                    for (var index = 0; index < rawBytes.Count(); index++)
                    {
                        string suffix;
                        if (rawBytes[index].StartsWith("0x", StringComparison.Ordinal))
                        {
                            suffix = rawBytes[index].Remove(0, 2);
                        }
                        else
                        {
                            // A token without the "0x" prefix drops all converted output and
                            // returns the whole raw string unchanged. An empty value string splits
                            // into one empty token and so comes back as "".
                            return rawValue; // Invalid input
                        }

                        // Walks the digits two at a time from the right, so "0x1234,0xAB" becomes
                        // "3412 AB".
                        for (var x = suffix.Length - 2; x >= 0; x -= 2)
                        {
                            hexValue.Append(suffix.Substring(x, 2));
                        }

                        hexValue.Append(" ");
                    }
                }
            }

            return hexValue.ToString().TrimEnd(' ');
        }

        /// <summary>
        /// Expective inputID should either be C<code>.<subCode> or 'I0x<code>.<subCode>
        /// </summary>
        /// <param name="parameterValue"></param>
        /// <param name="code"></param>
        /// <param name="subCode"></param>
        /// <returns></returns>
        internal static OperationResult GetIndexSubIndexOrCodeSubCode(IParameterValue parameterValue, out ushort code, out byte subCode)
        {
            var isNewIndex = false;
            code = 0;
            subCode = 0;

            var returnResult = new OperationResult(true, Resource.Success);

            try
            {
                // A "ModulID" id counts as success, with code and subCode left at 0.
                if (parameterValue.Parameter.Id.Equals("ModulID", StringComparison.OrdinalIgnoreCase))
                {
                    return returnResult;
                }

                // The dotted patterns are anchored only at the start, so trailing text after the
                // subcode passes here and then fails in the conversion below.
                if (Regex.IsMatch(parameterValue.Parameter.Id, @"^C\d+$") || Regex.IsMatch(parameterValue.Parameter.Id, @"^C\d+\.\d+"))
                {
                    // Prefix C code
                    isNewIndex = false; // Old Index
                }
                else if (Regex.IsMatch(parameterValue.Parameter.Id, @"^I0x[\da-fA-F]+$") || Regex.IsMatch(parameterValue.Parameter.Id, @"^I0x[\da-fA-F]+\.\d+"))
                {
                    // Prefix I code
                    isNewIndex = true; // New Index
                }
                else
                {
                    return new OperationResult(false, Resource.ErrorInvalidInput);
                }

                var trimEnd = new[] { '.', ' ' };

                if (isNewIndex)
                {
                    // Example: "I0x4010.3"
                    var tokens = parameterValue.Parameter.Id.Substring(1).TrimEnd(trimEnd).Split('.');
                    // Convert.ToUInt16 with base 16 accepts the "0x" prefix that is left after
                    // Substring(1). For example, "I0x4010.3" gives code 0x4010 (16400) and subCode
                    // 3.
                    code = Convert.ToUInt16(tokens[0], 16);
                    if (tokens.Count() >= 2)
                    {
                        subCode = Convert.ToByte(tokens[1], CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // Example: "C43.1"
                    var tokens = parameterValue.Parameter.Id.Substring(1).TrimEnd(trimEnd).Split('.');
                    // Decimal parse: "C43.1" gives code 43 and subCode 1. A code above 65535 or a
                    // subcode above 255 throws OverflowException, which is caught below.
                    code = Convert.ToUInt16(tokens[0], CultureInfo.InvariantCulture);
                    if (tokens.Count() >= 2)
                    {
                        subCode = Convert.ToByte(tokens[1], CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception)
            {
                // Every parse failure ends here, including a null parameterValue. If only the
                // subcode conversion failed, code may already hold its parsed value, so callers
                // must check Success before using the outputs.
                returnResult = new OperationResult(false, Resource.ErrorInvalidInput);
            }

            return returnResult;

        }
    }
}
