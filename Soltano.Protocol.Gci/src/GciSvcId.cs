/*
 * Names the GCI service codes. None is zero, and each other value fits in one byte.
 */
namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Service identifiers
	/// </summary>
	public enum GciSvcId
	{
		None,
		ParRD = 0x82,
		ParWR = 0x83,
		ParRDBlk = 0xD0,
		GetSegmSize = 0xD1,
		ParWRBlk = 0xD2,
		GetSuppSvc = 0xD3,
		ParRDBlkVar = 0xD4,
		ParWRBlkVar = 0xD5,
		KeepAlive = 0xFF,
	}
}
