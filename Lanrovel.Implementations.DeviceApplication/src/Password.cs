/*
 * Holds a password either as plain text or as hash bytes; the constructor chooses which, and
 * IsHashedPassword reports it. Equality only holds against a value of the same kind, and both
 * forms are converted through Base64.
 */
using System;
using System.Collections;

namespace Lanrovel.Implementations.DeviceApplication
{
    internal class Password
    {
        private readonly string value;
        private readonly byte[] hashValue;

        public Password(byte[] hashValue)
        {
            this.hashValue = hashValue;
            IsHashedPassword = true;
        }

        public Password(string value)
        {
            this.value = value;
            IsHashedPassword = false;
        }

        public bool IsHashedPassword { get; private set; }

        public static bool IsNullOrEmpty(Password password)
        {
            if (password == null)
            {
                return true;
            }

            if (password.IsHashedPassword)
            {
                return password.hashValue == null || password.hashValue.Length == 0;
            }

            return string.IsNullOrEmpty(password.value);
        }

        public bool Equals(string comparePassword)
        {
            // A hashed password never equals a string, while an unhashed null value equals null.
            return !IsHashedPassword && string.Equals(value, comparePassword);
        }

        public bool Equals(byte[] comparePassword)
        {
            if (!IsHashedPassword)
            {
                return false;
            }

            // Compares the hash bytes element by element rather than by reference.
            return StructuralComparisons.StructuralEqualityComparer.Equals(hashValue, comparePassword);
        }

        public byte[] ToByteArray()
        {
            if (IsHashedPassword)
            {
                return hashValue;
            }

            // Plain text is decoded as Base64 here, so text that is not valid Base64 makes the
            // conversion throw.
            return Convert.FromBase64String(value);
        }

        public override string ToString()
        {
            if (IsHashedPassword)
            {
                return Convert.ToBase64String(hashValue);
            }

            return value;
        }
    }
}
