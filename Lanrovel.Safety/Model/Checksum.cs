namespace Lanrovel.Safety.Model
{
    using System;
    using System.Globalization;

    /// <summary>
    /// A checksum (CRC) of safety data. Two checksums are equal when their values are; the text
    /// form is hexadecimal with a "0x" prefix.
    /// </summary>
    public class Checksum : IEquatable<Checksum>
    {
        public Checksum(ulong checksum)
        {
            this.Value = checksum;
        }

        /// <summary>Takes the text form ("0x" hexadecimal or decimal); text that does not parse throws.</summary>
        public Checksum(string checksum)
        {
            if (!TryParseValue(checksum, out ulong value))
            {
                throw new FormatException("Invalid checksum: " + checksum);
            }

            this.Value = value;
        }

        public ulong Value { get; private set; }

        public static bool TryParse(string text, out Checksum checksum)
        {
            checksum = TryParseValue(text, out ulong value) ? new Checksum(value) : null;
            return checksum != null;
        }

        public override bool Equals(object obj) => this.Equals(obj as Checksum);

        public bool Equals(Checksum other) => other != null && other.Value == this.Value;

        public override int GetHashCode() => this.Value.GetHashCode();

        public override string ToString() => "0x" + this.Value.ToString("X8", CultureInfo.InvariantCulture);

        private static bool TryParseValue(string text, out ulong value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            text = text.Trim();
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? ulong.TryParse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
                : ulong.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value);
        }
    }

    /// <summary>What a checksum is calculated over or read from.</summary>
    public enum ChecksumSource
    {
        SafetyParameters,
        SafetyParameterDefaults,
        SafetyParameterNames,
        SafetyModule,
        MemoryModule,
    }
}
