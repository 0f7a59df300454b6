/*
 * Reads index 0x1018 subindex 3 as a 32-bit unsigned value and takes its high 16 bits as the major
 * part and its low 16 bits as the minor part. For example, 0x00020005 gives 2.5.0.0.
 */
using System;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects
{
    /// <summary>
    /// 0x1018-03を使用してファームウェアバージョンを取得する識別オブジェクトを定義します。
    /// </summary>
    public class IdentificationObjectsCanOpen : IdentificationObjectsBase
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
                var resultVersion = ReadParameterValue(new IndexId(0x1018, 3), dataSource);
                if (resultVersion.HasError == true)
                {
                    return new Result<Version>(null, resultVersion.ErrorObject);
                }

                // On a little-endian machine, 0x00020005 gives the bytes [05,00,02,00]. Offset 2
                // then reads 2 and offset 0 reads 5. A negative or non-numeric value makes Convert
                // throw, and the catch below handles it.
                var stringValue = BitConverter.GetBytes(Convert.ToUInt32(resultVersion.ResultObject));
                // ToInt16 is signed, so a half of 0x8000 or more turns negative. The Version
                // constructor then throws, and that also ends in the catch.
                var firmwareNumericPart1 = BitConverter.ToInt16(stringValue, 2);
                var firmwareNumericPart2 = BitConverter.ToInt16(stringValue, 0);
                return new Result<Version>(new Version(firmwareNumericPart1, firmwareNumericPart2, 0, 0));
            }
            catch (Exception ex)
            {
                return new Result<Version>(null, ex.Message);
            }
        }
    }
}
