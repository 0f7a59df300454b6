using System;
using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Identifies a parameter of a device: a code (<see cref="CodeId"/>) or an object index (<see cref="IndexId"/>).
    /// </summary>
    public abstract class ParameterId
    {
        /// <summary>
        /// The id as text: C11:0 for a code, I6041:0 for an index (the index in hex). Two ids are
        /// equal when their id strings are.
        /// </summary>
        public abstract string IdString { get; }

        public static ParameterId FromIdString(string idString)
        {
            if (string.IsNullOrEmpty(idString) || idString.IndexOf(':') < 0)
                throw new FormatException("Invalid parameter id: " + idString);
            var parts = idString.Substring(1).Split(':');
            var sub = int.Parse(parts[1], CultureInfo.InvariantCulture);
            switch (char.ToUpperInvariant(idString[0]))
            {
                case 'C':
                    return new CodeId(int.Parse(parts[0], CultureInfo.InvariantCulture), sub);
                case 'I':
                    return new IndexId(int.Parse(parts[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture), sub);
                default:
                    throw new FormatException("Invalid parameter id: " + idString);
            }
        }

        public override bool Equals(object obj) => obj is ParameterId other && other.IdString == IdString;

        public override int GetHashCode() => IdString.GetHashCode();

        public override string ToString() => IdString;

        public static bool operator ==(ParameterId left, ParameterId right) => Equals(left, right);

        public static bool operator !=(ParameterId left, ParameterId right) => !Equals(left, right);
    }
}
