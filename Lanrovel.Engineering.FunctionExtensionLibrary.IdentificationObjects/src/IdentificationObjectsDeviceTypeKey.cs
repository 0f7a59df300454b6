/*
 * Reads code 0x63 subcode 0 and parses its text form directly as a Version. No value is changed
 * first, so the parameter must already hold dotted text such as "1.2.3".
 */
using System;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects
{
    /// <summary>
    /// コード99(0x63)を使用してファームウェアバージョンを取得する識別オブジェクトを定義します。
    /// </summary>
    public class IdentificationObjectsDeviceTypeKey : IdentificationObjectsBase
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
                var resultVersion = ReadParameterValue(new CodeId(0x63, 0), dataSource);
                if (resultVersion.HasError == true)
                {
                    return new Result<Version>(null, resultVersion.ErrorObject);
                }

                Version resultVersionValue;
                // Version.TryParse needs two to four numeric components. "1.2.3" gives 1.2.3,
                // while "1" or "1.x" fails.
                if (Version.TryParse(resultVersion.ResultObject.ToString(), out resultVersionValue) == false)
                {
                    // A value that cannot be parsed gives this fixed message, not an exception.
                    return new Result<Version>(null, "Invalid version value");
                }

                return new Result<Version>(resultVersionValue);
            }
            catch (Exception ex)
            {
                return new Result<Version>(null, ex.Message);
            }
        }
    }
}
