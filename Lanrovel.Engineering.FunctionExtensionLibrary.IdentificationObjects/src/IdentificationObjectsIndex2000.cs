/*
 * Reads index 0x2000 subindex 4 as text, strips an optional leading "V" and anything after the
 * first space, then parses the rest as a Version. For example, " V 1.23 build" becomes "1.23" and
 * then 1.23.
 */
using System;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects
{
    /// <summary>
    /// 0x2000-04(デバイスから)を使用してファームウェアバージョンを取得する識別オブジェクトを定義します。
    /// </summary>
    public class IdentificationObjectsIndex2000 : IdentificationObjectsBase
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
                var resultVersion = ReadParameterValue(new IndexId(0x2000, 4), dataSource);
                if (resultVersion.HasError == true)
                {
                    return new Result<Version>(null, resultVersion.ErrorObject);
                }

                Version productFirmwareVersion;
                // ToString assumes a non-null value. A null would throw, and the catch below turns
                // that into an error result.
                if (Version.TryParse(PrepareOnlineVersionString(resultVersion.ResultObject.ToString()), out productFirmwareVersion) == false)
                {
                    return new Result<Version>(null, "Invalid version value");
                }

                return new Result<Version>(productFirmwareVersion);
            }
            catch (Exception ex)
            {
                return new Result<Version>(null, ex.Message);
            }
        }

        /// <summary>
        /// パラメータから取得した文字列より、バージョン文字列を取得します
        /// </summary>
        private string PrepareOnlineVersionString(string rawValue)
        {
            // 'V ' の部分を取り除く.
            var retVal = rawValue.Trim();
            // The comparison ignores case, so a lowercase "v" is removed too. The Trim after
            // Substring drops the space between the letter and the number.
            if (retVal.StartsWith("V", StringComparison.OrdinalIgnoreCase) == true)
            {
                retVal = retVal.Substring(1).Trim();
            }

            // Only the first space-separated token is kept. An empty or blank value gives an empty
            // token, which fails TryParse and returns "Invalid version value".
            return retVal.Split(' ')[0].Trim();
        }
    }

}
