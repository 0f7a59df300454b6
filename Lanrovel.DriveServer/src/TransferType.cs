/*
 * Public transfer kinds with explicit int values 0 through 4, with Unknown highest.
 */
namespace Lanrovel.DriveServer
{
    public enum TransferType : int
    {
        LflTransfer = 0,
        GdcTransfer = 1,
        BinLC9Transfer = 2,
        LC7Transfer = 3,
        Unknown = 4
    }
}
