/*
 * Holds a trial license, made of an installation date, a trial length in days and a last start
 * date, and moves it between three forms: the semicolon text read by Parse, a 12-byte record, and
 * a TripleDES-encrypted hex string. EncryptedValue runs ConvertToByteArray, then Transform with an
 * encryptor, then hex-formats the result in dash-separated groups. Decrypt reverses these steps
 * with the same key and vector and rebuilds the object through ConvertFromByteArray. User and
 * company names never enter the encrypted bytes, so Decrypt takes them as arguments.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Lanrovel.Model.Licenses;

namespace Lanrovel.Implementations.Licenses.Model
{
    internal class TestLicense : LicenseDetailsBase, ITestLicense, ILicenseInfo2
    {
        #region Constructors

        /// <summary>
        /// Sets only the three trial values; UserName and CompanyName stay as the base class leaves
        /// them.
        /// </summary>
        public TestLicense(DateTime installationDate, int testPeriod, DateTime lastStartDate)
        {
            InstallationDate = installationDate;
            TestPeriod = testPeriod;
            LastStartDate = lastStartDate;
        }

        public TestLicense(DateTime installationDate, int testPeriod, DateTime lastStartDate, string userName, string companyName)
            : this(installationDate, testPeriod, lastStartDate)
        {
            UserName = userName;
            CompanyName = companyName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Expects "installation;days;lastStart", for example "2024-01-31;30;2024-02-05". Both
        /// dates are parsed with the invariant culture, fields after the third are ignored, and the
        /// result carries no user or company name.
        /// </summary>
        public static TestLicense Parse(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string[] parameters = value.Split(new[] { ';' });
            // Fewer than three fields, including input with no semicolon at all, is a
            // FormatException, not an ArgumentException.
            if (parameters.Length < 3)
            {
                throw new FormatException("Parse of testLicense failed, number of elements invalid.");
            }

            DateTime installationDate;
            if (
                !DateTime.TryParse(
                    parameters[0],
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out installationDate))
            {
                throw new FormatException("testLicense: Installation date has wrong format");
            }

            int testDays;
            // This TryParse passes no culture, so the day count is read with the current culture,
            // unlike the two dates.
            if (!int.TryParse(parameters[1], out testDays))
            {
                throw new FormatException("testLicense: TestPeriod has wrong format");
            }

            DateTime lastStartDate;
            if (
                !DateTime.TryParse(
                    parameters[2],
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out lastStartDate))
            {
                throw new FormatException("testLicense: Last start date has wrong format");
            }

            return new TestLicense(installationDate, testDays, lastStartDate);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The private setter means only the constructor fixes the trial length.
        /// </summary>
        public int TestPeriod { get; private set; }

        /// <summary>
        /// Settable because the record changes on each start; EncryptedValue is recomputed on every
        /// read, so after a change the next key reflects the new date.
        /// </summary>
        public DateTime LastStartDate { get; set; }

        /// <summary>
        /// Nothing is cached here, so each read runs a full encryption.
        /// </summary>
        public string EncryptedValue
        {
            get { return Encrypt(); }
        }

        /// <summary>
        /// The same key is handed to both CreateEncryptor and CreateDecryptor; a new array is built
        /// on each read, so changing a returned array does not affect later calls.
        /// </summary>
        public static byte[] TripleDESKey
        {
            get
            {
                // Placeholder key material.
                return new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 };
            }
        }

        /// <summary>
        /// Eight bytes, the TripleDES block size; it must match between Encrypt and Decrypt or
        /// decryption fails.
        /// </summary>
        public static byte[] TripleDESVector
        {
            get
            {
                return new byte[] { 0x36, 0x08, 0x06, 0x09, 0x0A, 0x04, 0x41, 0x09 };
            }
        }
        #endregion

        #region ITestLicense Members

        public override string ToString()
        {
            // ToShortDateString follows the current culture; only the surrounding format string
            // uses the invariant one. User and company names are not included.
            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", InstallationDate.ToShortDateString(), TestPeriod, LastStartDate.ToShortDateString());
        }

        /// <summary>
        /// Stores each year and the trial length big-endian in two bytes, for example 2024 becomes
        /// 7 and 232 (7*256 + 232) and 30 days becomes 0 and 30. Convert.ToByte throws
        /// OverflowException for a TestPeriod above 65535 or below 0.
        /// </summary>
        public byte[] ConvertToByteArray()
        {
            byte[] returnArray = new byte[12];
            returnArray[0] = Convert.ToByte(InstallationDate.Day);
            returnArray[1] = Convert.ToByte(InstallationDate.Month);
            returnArray[2] = Convert.ToByte(InstallationDate.Year / 256);
            returnArray[3] = Convert.ToByte(InstallationDate.Year % 256);
            returnArray[4] = Convert.ToByte(LastStartDate.Day);
            returnArray[5] = Convert.ToByte(LastStartDate.Month);
            returnArray[6] = Convert.ToByte(LastStartDate.Year / 256);
            returnArray[7] = Convert.ToByte(LastStartDate.Year % 256);
            returnArray[8] = Convert.ToByte(TestPeriod / 256);
            returnArray[9] = Convert.ToByte(TestPeriod % 256);

            // Test license version
            returnArray[10] = 1;
            // ConvertFromByteArray reads only bytes 0 to 9, so these version bytes are written but
            // never checked on the way back.
            returnArray[11] = 0;
            return returnArray;
        }

        #endregion

        /// <summary>
        /// Removes the dashes that Encrypt inserts and reads the remaining text as hex pairs. A
        /// pair that is not valid hex leaves a zero byte in its place instead of failing.
        /// </summary>
        public static ITestLicense Decrypt(string value, string userName, string companyName)
        {
            string data = value.Replace("-", "");
            
            byte[] outputarray = new byte[data.Length / 2];
            for (int position = 0; position < data.Length; position += 2)
            {
                string byteString = data.Substring(position, 2);
                byte bytValue;
                if (byte.TryParse(byteString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytValue))
                {
                    outputarray[position / 2] = bytValue;
                }
            }
            
            // Only CryptographicException, such as bad padding from a wrong or damaged key string,
            // becomes null. A decrypted record with an impossible date makes new DateTime throw
            // ArgumentOutOfRangeException, and that exception reaches the caller.
            try
            {
                // TripleDESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, and
                // Encrypt relies on the same defaults, so both sides agree.
                TripleDESCryptoServiceProvider transform = new TripleDESCryptoServiceProvider();
                byte[] resultArray = Transform(outputarray, transform.CreateDecryptor(TripleDESKey, TripleDESVector));
                TestLicense license = ConvertFromByteArray(resultArray);
                license.UserName = userName;
                license.CompanyName = companyName;
                return license;
            }
            catch (CryptographicException)
            {
                return null;
            }
            
        }

        public static TestLicense ConvertFromByteArray(byte[] data)
        {
            // Rebuilds each big-endian pair, for example 7 and 232 give 7*256 + 232 = 2024. The
            // array needs at least 10 bytes.
            int year = (data[2] * 256) + data[3];
            DateTime installationDate = new DateTime(year, data[1], data[0]);

            year = (data[6] * 256) + data[7];
            DateTime lastStartDate = new DateTime(year, data[5], data[4]);

            int testDays = (data[8] * 256) + data[9];

            return new TestLicense(installationDate, testDays, lastStartDate);
        }

        #region Methods

        /// <summary>
        /// PKCS7 pads the 12-byte record to 16 bytes, giving 32 hex digits printed as eight
        /// four-digit groups joined by seven dashes.
        /// </summary>
        private string Encrypt()
        {
            TripleDESCryptoServiceProvider transform = new TripleDESCryptoServiceProvider();
            byte[] resultArray = Transform(ConvertToByteArray(), transform.CreateEncryptor(TripleDESKey, TripleDESVector));

            StringBuilder builder = new StringBuilder();
            for (int index = 0; index < resultArray.Length; index++)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:X2}", resultArray[index]);
                // A dash goes after every odd index (1, 3 … 13) but not after index 15, so the
                // string has no trailing dash.
                if (index % 2 == 1 && index < resultArray.Length - 1)
                {
                    builder.Append("-");
                }
            }
            
            return builder.ToString();
        }

        /// <summary>
        /// Pushes the whole input through a CryptoStream into memory. FlushFinalBlock is required
        /// to emit the padded last block; without it the output would lose its final bytes. The
        /// 2048 is only the initial capacity, not a limit.
        /// </summary>
        private static byte[] Transform(byte[] inputvar, System.Security.Cryptography.ICryptoTransform transform)
        {
            System.IO.MemoryStream ms = null;
            System.Security.Cryptography.CryptoStream cs = null;
            try
            {
                ms = new System.IO.MemoryStream(2048);
                cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);
                cs.Write(inputvar, 0, inputvar.Length);
                cs.FlushFinalBlock();
                // Writing leaves the position at the end; without this rewind Read would copy
                // nothing.
                ms.Position = 0;
                byte[] outputData = new byte[(Int32)ms.Length];
                ms.Read(outputData, 0, outputData.Length);
                return outputData;
            }
            finally
            {
                if (cs != null)
                {
                    cs.Close();
                }

                if (ms != null)
                {
                    ms.Close();
                }
            }
        }

        #endregion

    }
}
