/*
 * Builds a firmware version from an identification string. The string comes from code 200, or from
 * code 202 subcodes 1 to 4 when code 200 fails or is empty. The characters at 0-based positions 9
 * and 10 are read as one-digit major and minor numbers, so "ABCDEFGHI25" gives 2.5.0.0.
 */
using System;
using Lanrovel.Model.Parameter;
using System.Text;

namespace Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects
{
    /// <summary>
    /// コード200(またはコード202のサブコード1～4)を使用し、EKZからファームウェアバージョンを取得する識別オブジェクトを定義します。
    /// </summary>
    public class IdentificationObjectsEkz : IdentificationObjectsBase
    {
        /// <summary>
        /// 指定したDataSourceにおけるデバイスのファームウェアバージョンを取得します。
        /// </summary>
        /// <param name="dataSource">オンライン通信で取得する場合はParameterValueDataSource.Onlineを、デバイスメモリから読む場合はParameterValueDataSource.Deviceを、ファイルから読む場合はParameterValueDataSource.Fileを指定してください。</param>
        /// <returns>ファームウェアバージョンを格納したResultクラスのインスタンスを返します。</returns>
        public override IResult<Version> ReadFirmwareVersion(ParameterValueDataSource? dataSource)
        {
            try
            {
                var ekzOnlineValueResult = ReadParameterValue(new CodeId(200, 0), dataSource);
                string ekzOnlineValue;

                // Any of these three cases switches to the fallback: an error, a null value, or
                // empty text.
                if (ekzOnlineValueResult.HasError == true ||
                    ekzOnlineValueResult.ResultObject == null ||
                    string.IsNullOrEmpty(ekzOnlineValueResult.ResultObject.ToString()) == true)
                {
                    // If any subcode read fails, the fallback returns null. GetVersionFromEkz then
                    // throws on Substring, and the catch below handles it.
                    ekzOnlineValue = GetStringValueFromIntegerSubCodes(202, 1, 4, dataSource);
                }
                else
                {
                    ekzOnlineValue = ekzOnlineValueResult.ResultObject.ToString();
                }

                // A non-digit at position 9 or 10 makes GetVersionFromEkz return null, so this
                // Result is built around a null Version.
                return new Result<Version>(GetVersionFromEkz(ekzOnlineValue));
            }
            catch (Exception ex)
            {
                return new Result<Version>(null, ex.Message);
            }
        }

        /// <summary>
        /// 指定した範囲のサブコードの値からなる文字列を取得する。
        /// 32bit値から取得する回数は(endSubCode - startSubCode) + 1回。
        /// </summary>
        private string GetStringValueFromIntegerSubCodes(int code, int startSubCode, int endSubCode, ParameterValueDataSource? dataSource)
        {
            var ret = "";
            ASCIIEncoding encoder = new ASCIIEncoding();

            // Subcodes 1 to 4 give four reads of 4 bytes each, so the string is at most 16
            // characters.
            for (var subCode = startSubCode; subCode <= endSubCode; ++subCode)
            {
                var id = new CodeId(code, subCode);
                var result = ReadParameterValue(id, dataSource);
                if (result.HasError == true)
                {
                    return null;
                }

                // Bytes are taken in machine order. On a little-endian machine 0x34333231 becomes
                // "1234", so each 32-bit value holds four characters, lowest byte first.
                var bytes = BitConverter.GetBytes(Convert.ToInt32(result.ResultObject));
                ret += encoder.GetString(bytes);
            }

            // Removes trailing NUL padding from the last, partly filled value. Ignoring case has
            // no effect on "\0".
            while (ret.EndsWith("\0", StringComparison.OrdinalIgnoreCase) == true)
            {
                ret = ret.Remove(ret.Length - 1);
            }

            return ret;
        }

        private static Version GetVersionFromEkz(string ekzOnlineValue)
        {
            // A string shorter than 11 characters makes Substring throw
            // ArgumentOutOfRangeException, and the caller's catch turns it into an error result.
            var strMajor = ekzOnlineValue.Substring(9, 1);
            var strMinor = ekzOnlineValue.Substring(10, 1);
            int major;
            if (int.TryParse(strMajor, out major) == false)
            {
                return null;
            }

            int minor;
            if (int.TryParse(strMinor, out minor) == false)
            {
                return null;
            }

            return new Version(major, minor, 0, 0);
        }
    }
}
