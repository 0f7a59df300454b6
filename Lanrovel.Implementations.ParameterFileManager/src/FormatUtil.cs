namespace Lanrovel.Implementations.ParameterFileManager
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Formatting Utilities
    /// </summary>
    public static class FormatUtil
    {
        /// <summary>
        /// The local culture
        /// </summary>
        private static readonly CultureInfo Culture = new CultureInfo("en-US", false);

        /// <summary>
        /// Compute Hexadecimal Values of an Parameter
        /// </summary>
        /// <param name="rawValueParameter">Unconverted Parameter</param>
        /// <returns>Converted Value to Hexadecimal for Export</returns>
        public static string ComputeHexadecimalValue(IParameterValue rawValueParameter)
        {
            // Get Value as Text from Device
            string rawValue = rawValueParameter.GetFormattedDeviceValueText(NumberFormat.Hex);

            // Cleanup Value remove 0x prefix
            string value = rawValue.StartsWith("0x", StringComparison.Ordinal) ? rawValue.Remove(0, 2) : rawValue;

            // List with ItemDataTypes where the value we pass to HDaxis is already in hexadecimal
            List<ItemDataType> itemDataTypeList = new List<ItemDataType> { ItemDataType.Boolean, ItemDataType.OctetString, ItemDataType.BitField, ItemDataType.String };

            // Check if the value is String and convert it to Hex
            if (rawValueParameter.Parameter.ItemDataType == ItemDataType.String && !rawValue.StartsWith("0x", StringComparison.Ordinal))
            {
                // Strings that the device already returned in hex form skip this branch and pass
                // through below with the prefix removed.
                return ConvertStringToHex(rawValue);
            }

            // Check for boolean value
            if (rawValueParameter.Parameter.ItemDataType == ItemDataType.Boolean)
            {
                // Only the text "true", in any case, maps to 01; any other text, empty included,
                // becomes 00.
                if (value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    return "01";
                }

                return "00";
            }

            // These types are written as they came from the device, without the byte reversal
            // applied below.
            if (itemDataTypeList.Any(p => p.Equals(rawValueParameter.Parameter.ItemDataType)))
            {
                // Return the converted Hexadecimal value
                return value;
            }

            /* Conversion of Hexadecimal value to HDAxis readable format 
             * Example : Int32 = FFFFFFFC should be written to file as FCFFFFFF
             *           Int16 = 0080 should be written to file as 8000
             * 
             */

            int index = value.Length - 2;
            // The reversal assumes an even number of hex digits; with an odd count the first digit
            // is dropped, and a one-digit value throws because Substring gets a negative start.
            StringBuilder str = new StringBuilder();

            // Loop through the string backwards get 2 string until we get all the values.
            for (; index >= 0; )
            {
                // Pairs are taken from the end, so "0080" gives "80" then "00", which makes
                // "8000".
                str.Append(value.Substring(index, 2));
                index -= 2;
            }

            // Return the converted Hexadecimal value
            return str.ToString();
        }

        /// <summary>
        /// Converts String Values to Hex
        /// </summary>
        /// <param name="value">String Input</param>
        /// <returns>Converted String to Hex</returns>
        public static string ConvertStringToHex(string value)
        {
            // Take the each char from the string and convert it to int and then write it into a hex string
            StringBuilder output = new StringBuilder();

            foreach (char ch in value)
            {
                // Each character's code is written in hex without padding, so codes below 0x10
                // give a single digit; "AB" becomes "4142".
                int data = Convert.ToInt32(ch);
                output.Append(data.ToString("X", Culture));
            }

            return output.ToString();
        }

        /// <summary>
        /// Get Index, Subindex OR CodeId for basic PLC values
        /// </summary>
        /// <param name="parameterValue">Parameter value</param>
        /// <param name="parameterInformation">Index or Subindex of an index parameter</param>
        /// <returns>Index or Subindex of the index parameter or int.MinValue.</returns>
        public static int GetIndexSubIndexOrCodeSubCode(IParameterValue parameterValue, ParameterInformation parameterInformation)
        {
            // check the parameter values
            if (parameterValue == null)
            {
                // int.MinValue is the "no id" result. It is also returned for any other id type
                // and for any other ParameterInformation value.
                return int.MinValue;
            }

            // A CodeId is checked before an IndexId, so an id that matched both would be reported
            // as a code.
            CodeId codeId = parameterValue.Parameter.Id as CodeId;
            if (codeId != null)
            {
                switch (parameterInformation)
                {
                    case ParameterInformation.IndexOrCode:
                        return codeId.Code;
                    case ParameterInformation.SubIndexOrSubCode:
                        return codeId.SubCode;
                }
            }

            IndexId indexId = parameterValue.Parameter.Id as IndexId;
            if (indexId != null)
            {
                switch (parameterInformation)
                {
                    case ParameterInformation.IndexOrCode:
                        return indexId.Index;
                    case ParameterInformation.SubIndexOrSubCode:
                        return indexId.SubIndex;
                }
            }

            return int.MinValue;
        }

        /// <summary>
        /// Get Index, Subindex OR CodeId to Index, Subindex for basic PLC values
        /// </summary>
        /// <param name="parameterValue">Parameter value</param>
        /// <param name="parameterInformation">Index or Subindex of an index parameter</param>
        /// <returns>Index or Subindex of the index parameter or int.MinValue.</returns>
        public static int GetIndexSubindexOrCodeSubcode2IndexSubindex(IParameterValue parameterValue, ParameterInformation parameterInformation)
        {
            // check the parameter values
            if (parameterValue == null)
            {
                return int.MinValue;
            }

            CodeId codeId = parameterValue.Parameter.Id as CodeId;
            if (codeId != null)
            {
                switch (parameterInformation)
                {
                    case ParameterInformation.IndexOrCode:
                        // A code is turned into an index by subtracting it from 24575; for
                        // example, code 100 gives index 24475. Subcodes pass through unchanged.
                        return 24575 - codeId.Code;
                    case ParameterInformation.SubIndexOrSubCode:
                        return codeId.SubCode;
                }
            }

            IndexId indexId = parameterValue.Parameter.Id as IndexId;
            if (indexId != null)
            {
                switch (parameterInformation)
                {
                    case ParameterInformation.IndexOrCode:
                        return indexId.Index;
                    case ParameterInformation.SubIndexOrSubCode:
                        return indexId.SubIndex;
                }
            }

            return int.MinValue;
        }

        /// <summary>
        /// Get ID or StringId
        /// </summary>
        /// <param name="parameterValue">Parameter value</param>
        /// <returns>ID or string.Empty if null</returns>
        public static string GetId(IParameterValue parameterValue)
        {
            if (parameterValue == null)
            {
                return string.Empty;
            }

            // The separator ';' is part of the output, so the result reads as two CSV fields.
            CodeId codeId = parameterValue.Parameter.Id as CodeId;
            if (codeId != null)
            {
                // basic PLC parameter
                return string.Format(Culture, "{0};{1}", codeId.Code, codeId.SubCode);
            }

            IndexId indexId = parameterValue.Parameter.Id as IndexId;
            if (indexId != null)
            {
                // advanced PLC parameter
                return string.Format(Culture, "{0};{1}", 65535 + indexId.Index, indexId.SubIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Get Value of parameter
        /// </summary>
        /// <param name="parameterValue">Parameter with value</param>
        /// <returns>Parameter value as string</returns>
        public static string GetValue(IParameterValue parameterValue)
        {
            if (parameterValue == null)
            {
                return string.Empty;
            }

            // A null value, or a parameter with no definition, gives an empty string rather than a
            // placeholder.
            object value = parameterValue.Value;
            if (value == null)
            {
                return string.Empty;
            }

            if (parameterValue.Parameter == null)
            {
                return string.Empty;
            }

            byte[] byteValue = value as byte[];

            if (byteValue != null)
            {
                // The capacity allows two hex digits per byte plus the suffix; for example, bytes
                // {0x0A, 0xFF} give "0AFFh".
                StringBuilder stringBuilder = new StringBuilder(byteValue.Length * 2 + 2);
                foreach (var b in byteValue)
                {
                    stringBuilder.AppendFormat(Culture, "{0:X2}", b);
                }

                return string.Format(Culture, "{0}h", stringBuilder);
            }

            // Bit field text is taken as hex already and only gets the 'h' suffix.
            if (parameterValue.Parameter.Option is IBitField)
            {
                return string.Format(Culture, "{0}h", parameterValue.ValueText);
            }

            if (parameterValue.Parameter.ItemDataType == ItemDataType.Real64Bit ||
                parameterValue.Parameter.ItemDataType == ItemDataType.Real32Bit)
            {
                // used for filemanager SB and SP but not for CSV
                if (parameterValue.Value is float)
                {
                    // This is the raw IEEE bytes in BitConverter order, little-endian on the usual
                    // platforms. For example, 1.0f gives "0x0000803Fh".
                    return "0x" + GetString(BitConverter.GetBytes((float)parameterValue.Value)) + "h";
                }

                if (parameterValue.Value is double)
                {
                    return "0x" + GetString(BitConverter.GetBytes((double)parameterValue.Value)) + "h";
                }
            }

            string format = "{0}";

            // This branch is reached only when the item type is not Real32Bit or Real64Bit,
            // because those types already returned above.
            if (value is double || value is float)
            {
                // take number of after comma digits from parameter
                ILinearValue linearValue = parameterValue.Parameter.Option as ILinearValue;
                if (linearValue != null)
                {
                    // The braces are doubled so the result is a format string; for example, 3
                    // digits gives "{0:F3}".
                    format = string.Format(Culture, "{{0:F{0}}}", linearValue.AfterCommaDigits);
                }
            }

            // The fixed en-US culture keeps '.' as the decimal separator whatever the machine
            // locale is.
            return string.Format(Culture, format, value);
        }

        /// <summary>
        /// Convert byte array to string
        /// </summary>
        /// <param name="byteArray">Byte array</param>
        /// <returns>Hexadecimal string</returns>
        private static string GetString(byte[] byteArray)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < byteArray.Length; ++i)
            {
                sb.Append(byteArray[i].ToString("X2", CultureInfo.InvariantCulture));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Appends a string into double quotes
        /// </summary>
        /// <param name="value">string to append</param>
        /// <returns>Appended value string</returns>
        public static string AppendInDoubleQuotes(string value)
        {
            try
            {
                StringBuilder appendString = new StringBuilder();
                appendString.Append("\"");
                appendString.Append(value);
                appendString.Append("\"");
                return appendString.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the File Path, Device and Project name to create the file.
        /// </summary>
        /// <param name="path">File Path</param>
        /// <param name="devName">Device Name</param>
        /// <param name="projectName">Project Name</param>
        /// <returns>File Name as String</returns>
        public static string SetFileName(string path, string devName, string projectName)
        {
            try
            {
                // An empty result means no file name; callers have to check for it.
                if (string.IsNullOrEmpty(projectName) || string.IsNullOrEmpty(devName))
                {
                    return string.Empty;
                }

                StringBuilder builder = new StringBuilder();
                builder.Append(path);
                // The separator is hard-coded as a backslash rather than built with Path.Combine.
                builder.Append("\\");

                // Replace invalid characters in the project name with '_', if any
                builder.Append(GetValidFileName(projectName));
                builder.Append("-");

                // Replace invalid characters in the device name with '_', if any
                builder.Append(GetValidFileName(devName));
                builder.Append(".");
                // The name always ends in .csv, for example "C:\\out\\Proj-Axis1.csv".
                builder.Append("csv");

                return builder.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Replace invalid characters in the 'FileName' with '_'
        /// </summary>
        /// <param name="fileName">Contains Invalid  Name.</param>
        /// <returns>string without invalid characters.</returns>
        public static string GetValidFileName(string fileName)
        {
            // Get all invalid characters;
            string replacedFileName = fileName;
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                // Replace invalid characters in the file name with '_', if any
                replacedFileName = replacedFileName.Replace(invalidChar, '_');
            }

            return replacedFileName;
        }

        /// <summary>
        /// Identify CAN openMaster index parameters.
        /// </summary>
        /// <param name="parameterValue">Parameters</param>
        /// <returns>Check if Index Parameter if true or else false.</returns>
        public static bool IsIndexParameter(IParameterValue parameterValue)
        {
            if (parameterValue != null && (parameterValue.Parameter.Id as IndexId) != null)
            {
                return true;
            }

            return false;
        }
    }
}
