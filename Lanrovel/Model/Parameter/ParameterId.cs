using System;
using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Identifies a parameter of a device: a code ("C12:0") or an index ("I2DB8:1"). Ids sort by
    /// kind (codes first), then number, then sub number.
    /// </summary>
    public abstract class ParameterId : IComparable<ParameterId>, IComparable
    {
        /// <summary>
        /// Gets the text form of the id, which <see cref="FromIdString"/> reads back.
        /// </summary>
        public abstract string IdString { get; }

        /// <summary>
        /// Reads an id text: "C" code [":" sub-code] or "I" hexadecimal index [":" sub-index].
        /// </summary>
        public static ParameterId FromIdString(string idString)
        {
            if (idString == null)
            {
                throw new ArgumentNullException(nameof(idString));
            }

            var text = idString.Trim();
            if (text.Length < 2)
            {
                throw new FormatException("Invalid parameter id: " + idString);
            }

            var parts = text.Substring(1).Split(':');
            var sub = parts.Length > 1 ? int.Parse(parts[1], CultureInfo.InvariantCulture) : 0;
            switch (char.ToUpperInvariant(text[0]))
            {
                case 'C':
                    return new CodeId(int.Parse(parts[0], CultureInfo.InvariantCulture), sub);
                case 'I':
                    // The index is hexadecimal, written with or without "0x" ("I2838:3", "I0x2D40:4").
                    var index = parts[0].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? parts[0].Substring(2) : parts[0];
                    return new IndexId(int.Parse(index, NumberStyles.HexNumber, CultureInfo.InvariantCulture), sub);
                default:
                    throw new FormatException("Invalid parameter id: " + idString);
            }
        }

        public int CompareTo(ParameterId other)
        {
            if (ReferenceEquals(other, null))
            {
                return 1;
            }

            int result = (this is IndexId).CompareTo(other is IndexId);
            if (result == 0)
            {
                result = Numbers(this).Item1.CompareTo(Numbers(other).Item1);
            }

            return result != 0 ? result : Numbers(this).Item2.CompareTo(Numbers(other).Item2);
        }

        /// <summary>
        /// Gets the code and sub-code, or the index and sub-index, of an id.
        /// </summary>
        private static Tuple<int, int> Numbers(ParameterId id)
        {
            var codeId = id as CodeId;
            var indexId = id as IndexId;
            return codeId != null ? Tuple.Create(codeId.Code, codeId.SubCode) : indexId != null ? Tuple.Create(indexId.Index, indexId.SubIndex) : Tuple.Create(0, 0);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ParameterId);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ParameterId;
            return other != null && other.GetType() == this.GetType() && other.IdString == this.IdString;
        }

        public override int GetHashCode()
        {
            return this.IdString.GetHashCode();
        }

        public override string ToString()
        {
            return this.IdString;
        }

        public static bool operator ==(ParameterId left, ParameterId right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(ParameterId left, ParameterId right)
        {
            return !(left == right);
        }

        public static bool operator <(ParameterId left, ParameterId right)
        {
            return ReferenceEquals(left, null) ? !ReferenceEquals(right, null) : left.CompareTo(right) < 0;
        }

        public static bool operator >(ParameterId left, ParameterId right)
        {
            return !ReferenceEquals(left, null) && left.CompareTo(right) > 0;
        }
    }
}
