/*
 * Four int-backed store kinds, implicitly numbered 0 through 3, with None last.
 */
namespace Lanrovel.DriveServer
{
    enum StoreType : int
    {
        Trusted,
        Rejected,
        RejectedImage,
        None
    }
}
