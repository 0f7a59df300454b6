/*
 * Reversibly scrambles password strings: Encrypt turns text into a Base64 string, and Decrypt
 * undoes it because XOR with the same constant restores each byte.
 */
using System;
using System.Linq;
using System.Text;

namespace Lanrovel.Implementations.DeviceApplicationBuilder
{
	internal class PasswordProvider
	{
        /// <summary>
        /// Implements the default password algorithm. Each byte is XORed with a fixed value and the result is Base64 encoded.
        /// </summary>
        public string Encrypt(string value)
        {
            // Null passes through as null in both directions.
            if (value == null)
            {
                return null;
            }

            byte[] valByte = Encoding.UTF8.GetBytes(value);

            for (int i = 0; i < valByte.Length; i++)
            {
                // Example: "A" is byte 0x41, 0x41 ^ 195 gives 0x82, and Base64 turns that into
                // "gg==".
                valByte[i] = (byte)(valByte[i] ^ 195);
            }

            return Convert.ToBase64String(valByte.ToArray());
        }

        public string Decrypt(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Input that is not valid Base64 throws FormatException here.
            byte[] valByte = Convert.FromBase64String(value);

            for (int i = 0; i < valByte.Length; i++)
            {
                valByte[i] = (byte)(valByte[i] ^ 195);
            }

            return Encoding.UTF8.GetString(valByte, 0, valByte.Length);
        }
	}
}
